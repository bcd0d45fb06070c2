namespace BlazorTemplateStudio
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProjectTemaplate.xaml
    /// </summary>
    public partial class ProjectTemaplate : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTemaplate"/> class.
        /// </summary>
        public ProjectTemaplate()
        {
            // InitializeComponent also constructs the nested ProjectConfigurations view as
            // ProjectConfigView.
            this.InitializeComponent();
        }

        #endregion
    }
}
