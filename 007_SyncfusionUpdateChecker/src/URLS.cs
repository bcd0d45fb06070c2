namespace Syncfusion.Update.Checker
{
    /// <summary>
    /// Product Name
    /// </summary>
    public class URLS
    {
        private string _platForm;
        private string _url;

        /// <summary>
        /// Gets or sets the Platform name.
        /// </summary>
        public string Platform
        {
            get { return _platForm; }
            set { _platForm = value; }
        }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
