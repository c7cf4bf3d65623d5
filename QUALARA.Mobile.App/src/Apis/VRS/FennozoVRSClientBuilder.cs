/*
 * Gathers the VRS server address, optional credentials and an optional HttpClientHandler, then
 * Build passes them to VRSClientHttpBuilder and wraps the resulting HTTP client in a
 * FennozoVRSClient. Each setter returns the builder so calls can be chained. A later SetVRSServer
 * call replaces the server from an earlier one. At least one SetVRSServer call must come before
 * Build.
 */
using QUALARA.Mobile.App.Apis.VRS.Http;

namespace QUALARA.Mobile.App.Apis.VRS
{
    public class FennozoVRSClientBuilder
    {
        internal IRemoteServer _vrsServer;
        private HttpClientHandler _httpClientHandler;

        public FennozoVRSClientBuilder SetVRSServer(string address, string userName, string password)
        {
            // If either credential is null, empty or whitespace, both are ignored and the server
            // gets no authentication.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                _vrsServer = new RemoteServer(address);
            }
            else
            {
                _vrsServer = new RemoteServer(address, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// The nullable port is passed on unchanged, so null leaves the port choice to
        /// RemoteServer.
        /// </summary>
        public FennozoVRSClientBuilder SetVRSServer(string address, uint? port, string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                _vrsServer = new RemoteServer(address, port);
            }
            else
            {
                _vrsServer = new RemoteServer(address, port, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// Optional; if it is never called, a null handler is passed to VRSClientHttpBuilder.
        /// </summary>
        public FennozoVRSClientBuilder SetHttpClientHandler(HttpClientHandler httpClientHandler)
        {
            _httpClientHandler = httpClientHandler;
            return this;
        }

        public FennozoVRSClient Build()
        {
            // Only the server is required; a missing handler is not checked here.
            if (_vrsServer == null)
            {
                throw new InvalidOperationException("vrsServer is not set.");
            }

            return new FennozoVRSClient(new VRSClientHttpBuilder()
                .SetBaseServer(_vrsServer)
                .SetHttpClientHandler(_httpClientHandler)
                .Build());
        }
    }
}
