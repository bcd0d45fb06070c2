using System.Windows.Controls;


namespace BlazorTemplateStudio
{
    public partial class ProjectTemplateCore : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTemplateCore"/> class.
        /// </summary>
        public ProjectTemplateCore()
        {
            // InitializeComponent also constructs the nested ProjectConfigurationsCore view.
            this.InitializeComponent();
        }
        #endregion
    }
}
