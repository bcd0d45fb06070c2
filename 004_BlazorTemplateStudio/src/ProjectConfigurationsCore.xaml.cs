using System.Windows.Controls;


namespace BlazorTemplateStudio
{
    public partial class ProjectConfigurationsCore : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConfigurationsCore"/> class.
        /// </summary>
        public ProjectConfigurationsCore()
        {
            // The named combo boxes exist only after InitializeComponent runs.
            this.InitializeComponent();
        }

        #endregion
    }
}
