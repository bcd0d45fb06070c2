using System.Windows.Controls;


namespace BlazorTemplateStudio
{
    public partial class ProjectConfigurations : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectConfigurations"/> class.
        /// </summary>
        public ProjectConfigurations()
        {
            // The version, theme and asset combo boxes exist only after this call.
            this.InitializeComponent();
        }

        #endregion
    }
}
