using QUALARA.Fennozo.VRS.Api;
using QUALARA.Fennozo.VRS.Http;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace QUALARA.Fennozo.VRS
{
    /// <summary>
    /// Fennozo VRS client.
    /// </summary>
    public class FennozoVRSClient
    {
        /// <summary>
        /// One API object serves all four interface properties, so they share a single HTTP client
        /// and its state.
        /// </summary>
        private VehicleRegistrationApi _api;

        /// <summary>
        /// Provides License-Plate API calls.
        /// </summary>
        public ILicensePlateApi LicensePlate { get => _api; }

        /// <summary>
        /// Provides VIN API calls.
        /// </summary>
        public IVINApi VIN { get => _api; }

        /// <summary>
        /// Exposes the same shared API object through the dispatch centre interface.
        /// </summary>
        public IDispatchCentreApi DispatchCentre { get => _api; }

        /// <summary>
        /// Provides Registration Data API calls.
        /// </summary>
        public IRegistrationDataApi RegistrationData { get => _api; }

        /// <summary>
        /// Initialise a new instance of <see cref="FennozoVRSClient"/> class.
        /// </summary>
        /// <param name="httpClient">HTTP client.</param>
        internal FennozoVRSClient(IHttpClient httpClient)
        {
            _api = new VehicleRegistrationApi(httpClient);
        }
    }

    /// <summary>
    /// Fennozo VRS client builder for constructing a Fennozo connection instance.
    /// </summary>
    public class FennozoVRSClientBuilder
    {
        internal IRemoteServer _vrsServer;
        /// <summary>
        /// With neither set, Build connects directly and does not bypass the system proxy.
        /// </summary>
        private bool _connectViaQUALARAGateway = false;
        private bool _bypassSystemProxy = false;

        private HttpClientHandler _httpClientHandler;
        /// <summary>
        /// Set whether the client connects via the QUALARA gateway.
        /// </summary>
        /// <param name="viaGateway">set this to true to route requests through the QUALARA gateway server.</param>
        /// <returns>Instance of <see cref="FennozoVRSClientBuilder"/>.</returns>
        public FennozoVRSClientBuilder ConnectViaQUALARAGateway(bool viaGateway)
        {
            _connectViaQUALARAGateway = viaGateway;
            return this;
        }

        /// <summary>
        /// The value is stored as the bypass flag; true means bypass the system proxy even though
        /// the parameter is named viaProxy.
        /// </summary>
        public FennozoVRSClientBuilder SetBypassSystemProxy(bool viaProxy)
        {
            _bypassSystemProxy = viaProxy;
            return this;
        }

        /// <summary>
        /// Set the remote VRS server details.
        /// </summary>
        /// <param name="address">IP address of the VRS server.</param>
        /// <returns>Instance of <see cref="FennozoVRSClientBuilder"/>.</returns>
        public FennozoVRSClientBuilder SetVRSServer(string address, string userName, string password)
        {
            // If either credential is blank or whitespace, the server is built without
            // authentication and neither value is sent.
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
        /// Set the remote VRS server details.
        /// </summary>
        /// <param name="address">IP address of the VRS server.</param>
        /// <param name="port">Port of the VRS server.</param>
        /// <returns>Instance of <see cref="FennozoVRSClientBuilder"/>.</returns>
        public FennozoVRSClientBuilder SetVRSServer(string address, uint? port, string userName, string password)
        {
            // A null port is passed through to RemoteServer unchanged.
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
        /// Both HTTP builders receive this handler, which may be null when none is set.
        /// </summary>
        public FennozoVRSClientBuilder SetHttpClientHandler(HttpClientHandler httpClientHandler)
        {
            _httpClientHandler = httpClientHandler;
            return this;
        }

        /// <summary>
        /// Requires SetVRSServer to have been called; in gateway mode the same server details are
        /// used as the gateway.
        /// </summary>
        public FennozoVRSClient Build()
        {
            IHttpClient httpClient = null;
            // Both checks throw when no server is set, each with its own message depending on the
            // gateway setting.
            if (_connectViaQUALARAGateway && _vrsServer == null)
            {
                throw new InvalidOperationException("Cannot create an instance when connect via QUALARAGateway is set to true and no QUALARAGateway server details are set.");
            }

            if (_vrsServer == null && _connectViaQUALARAGateway == false)
            {
                throw new InvalidOperationException("vrsServer is not set.");
            }

            HttpClientHandler handler = _httpClientHandler;
            if (_bypassSystemProxy)
            {
                // A new handler, so a caller's handler that has already sent requests is not changed.
                handler = new HttpClientHandler { UseProxy = false };
            }

            if (_connectViaQUALARAGateway)
            {
                httpClient = new GatewayVRSClientHttpBuilder()
                                 .SetGatewayServer(_vrsServer)
                                 .SetHttpClientHandler(handler)
                                 .Build();
            }
            else
            {
                httpClient = new VRSClientHttpBuilder()
                                 .SetBaseServer(_vrsServer)
                                 .SetHttpClientHandler(handler)
                                 .Build();
            }

            // Each Build creates a new HTTP client, so clients built from one builder do not share
            // connections.
            return new FennozoVRSClient(httpClient);
        }
    }
}
