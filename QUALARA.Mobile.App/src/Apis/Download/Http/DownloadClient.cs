/*
 * Concrete download client whose constructors only forward to DefaultDownloadClient. PostAsync
 * supplies the one abstract member by sending the value as a JSON body.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.Download.Http
{
    internal class DownloadClient : DefaultDownloadClient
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

        public override Task<HttpResponseMessage> PostAsync(string requestUri, object value, CancellationToken cancellationToken)
        {
            // Newtonsoft serializes the value, so a null value posts the text null. The HttpClient
            // task is returned without awaiting, so failures surface where the caller awaits it.
            HttpContent c = new StringContent(JsonConvert.SerializeObject(value), System.Text.Encoding.UTF8, "application/json");
            return this.HttpClient.PostAsync(requestUri, c, cancellationToken);
        }
    }
}
