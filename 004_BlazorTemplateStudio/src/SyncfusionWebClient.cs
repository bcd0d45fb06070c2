/*
 * Provides a WebClient whose HTTP requests accept gzip or deflate responses and decompress them
 * automatically before callers read the data.
 */
using System.Net;

namespace BlazorTemplateStudio
{
    public class SyncfusionWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(System.Uri address)
        {
            HttpWebRequest request = base.GetWebRequest(address) as HttpWebRequest;
            // Both flags are set so that either compression the server picks is undone
            // transparently.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            return request;
        }
    }
}
