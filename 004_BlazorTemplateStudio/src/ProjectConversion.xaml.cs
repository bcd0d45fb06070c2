namespace BlazorTemplateStudio
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProjectConversion.xaml
    /// </summary>
    public partial class ProjectConversion : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConversion"/> class.
        /// </summary>
        public ProjectConversion()
        {
            // The Themes, AssetsFrom and text controls exist only after InitializeComponent runs.
            this.InitializeComponent();
        }

        #endregion
    }
}
