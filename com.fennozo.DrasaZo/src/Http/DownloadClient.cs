/*
 * Concrete download client whose constructors forward to DefaultDownloadClient. Its only addition
 * is PostAsync, which sends the value as a JSON body.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace com.fennozo.DrasaZo.Http
{
    class DownloadClient : DefaultDownloadClient
    {
        public DownloadClient(string baseAddress, ushort port) : base(baseAddress, port)
        {
        }

        public DownloadClient(string baseAddress, ushort port, string userName, string password) : base(baseAddress, port, userName, password)
        {
        }

        public DownloadClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy) : base(baseAddress, port, userAuthentication, bypassSystemProxy)
        {
        }

        public override  Task<HttpResponseMessage> PostAsync(string requestUri, object value, CancellationToken cancellationToken)
        {
            // Newtonsoft serializes a null value as the text "null", so that literal is posted.
            HttpContent content = new StringContent(JsonConvert.SerializeObject(value), System.Text.Encoding.UTF8, "application/json");

             // The task is returned without being awaited, so failures reach the caller without
             // passing through the base class's logging.
             return HttpClient.PostAsync(requestUri, content, cancellationToken);
        }
    }
}
