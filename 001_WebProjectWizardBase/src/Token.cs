using Newtonsoft.Json;

namespace WebProjectWizardBase
{
    /// <summary>
    /// Maps the JSON token response of the release API (GetAccessToken).
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
