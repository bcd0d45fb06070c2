/*
 * Stores the fields of an update-service JSON reply in static properties, so every instance shares
 * them and each parse replaces the previous reply's values.
 */
namespace Syncfusion.Update.Checker
{
    using Newtonsoft.Json.Linq;

    public class UpdaterResult
    {
        public static string LatestVersion { get; set; }
        public static string Message { get; set; }
        public static string ReleaseDate { get; set; }
        public static string InstalledReleaseDate { get; set; }

        public UpdaterResult()
        {

        }
        /// <summary>
        /// An empty string changes nothing. A missing field throws at its line, after the
        /// properties before it were already replaced.
        /// </summary>
        public UpdaterResult(string json)
        {
            if(!string.IsNullOrEmpty(json))
            {
                JObject obj = JObject.Parse(json);           
                UpdaterResult.LatestVersion = obj["LatestVersion"].ToString();
                UpdaterResult.Message = obj["Message"].ToString();
                UpdaterResult.ReleaseDate = obj["ReleaseDate"].ToString();
                UpdaterResult.InstalledReleaseDate = obj["InstalledReleaseDate"].ToString();
            }
        } 
    }
}
