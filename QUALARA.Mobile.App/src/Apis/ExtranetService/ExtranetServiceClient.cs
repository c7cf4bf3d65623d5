using QUALARA.Mobile.App.Apis.ExtranetService.Api;
using QUALARA.Mobile.App.Apis.ExtranetService.Http;
using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.ExtranetService
{
    /// <summary>
    /// The Extranet Service client class
    /// </summary>
    public class ExtranetServiceClient : IDisposable
    {
        /// <summary>
        /// One object serves both interfaces, so both properties return the same instance.
        /// </summary>
        private ExtranetServiceApi _api = null;

        /// <summary>
        /// Gets an instance of the IOnlineEditionServiceApi interface.
        /// </summary>
        public IOnlineEditionServiceApi OnlineEdition
        {
            get
            {
                return _api;
            }
        }

        /// <summary>
        /// Gets an instance of the IAppStoreServiceApi interface.
        /// </summary>
        public IAppStoreServiceApi AppStore
        {
            get
            {
                return _api;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtranetServiceClient"/> class.
        /// </summary>
        /// <param name="httpClient"></param>
        public ExtranetServiceClient(IHttpClient httpClient)
        {
            _api = new ExtranetServiceApi(httpClient);
        }

        #region IDisposable Support

        /// <summary>
        /// Guards against disposing the API object twice.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls to dispose

        /// <summary>
        /// Dispose of the resources used by the ExtranetServiceClient.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to
        /// release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The API object is only released when disposing from managed code.
                    _api?.Dispose();
                }


                disposedValue = true;
            }
        }

        #endregion
        /// <summary>
        /// Dispose of the resources used by the ExtranetServiceClient.
        /// </summary>
        public void Dispose()
        {
            // There is no finaliser, so GC.SuppressFinalize is not needed.
            Dispose(true);
        }
    }

    /// <summary>
    /// Class to build an ExtranetServiceClient instance.
    /// </summary>
    public class ExtranetServiceClientBuilder
    {
        /// <summary>
        /// Stays null until a SetServer overload is called; Build fails without it.
        /// </summary>
        internal IRemoteServer _extranetServer;
        IWebProxy _proxy;
        /// <summary>
        /// Set the system proxy to be used by the ExtranetServiceClient.
        /// </summary>
        /// <param name="proxy"></param>
        /// <returns></returns>
        public ExtranetServiceClientBuilder SetSystemProxy(IWebProxy proxy)
        {
            _proxy = proxy;
            return this;
        }


        /// <summary>
        /// Set the server to be used by the ExtranetServiceClient.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ExtranetServiceClientBuilder SetServer(string address, string userName, string password)
        {
            // If either value is blank, the server gets no authentication at all, even when the
            // other one is set.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
                _extranetServer = new RemoteServer(address);
            else
                _extranetServer = new RemoteServer(address, new FormAuthentication(userName, password));

            return this;
        }

        /// <summary>
        /// Set the server to be used by the ExtranetServiceClient.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ExtranetServiceClientBuilder SetServer(string address, uint? port, string userName, string password)
        {
            // A null port is handed on as is; this builder gives no default.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
                _extranetServer = new RemoteServer(address, port);
            else
                _extranetServer = new RemoteServer(address, port, new FormAuthentication(userName, password));

            return this;
        }

        /// <summary>
        /// Set the server to be used by the ExtranetServiceClient.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public ExtranetServiceClientBuilder SetServer(string address, uint? port)
        {
            // This overload never adds authentication.
            _extranetServer = new RemoteServer(address, port);
            return this;
        }

        /// <summary>
        /// Build the ExtranetServiceClient instance.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException"></exception>
        public ExtranetServiceClient Build()
        {
            // The server must be set before Build, but the proxy is optional.
            if (_extranetServer == null)
                throw new InvalidOperationException("extranetServer is not set.");

            // Building the HTTP client is left to a separate builder; ownership passes to the new
            // client.
            var extranetServiceClientHttpBuilder = new ExtranetServiceClientHttpBuilder()
                .SetBaseServer(_extranetServer)
                .SetSystemProxy(_proxy);
            return new ExtranetServiceClient(extranetServiceClientHttpBuilder.Build());
        }



    }
}
