using Newtonsoft.Json;

namespace Syncfusion.Notification
{
    /// <summary>
    /// The access token that GetAccessToken reads from the release-version service's token reply.
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
