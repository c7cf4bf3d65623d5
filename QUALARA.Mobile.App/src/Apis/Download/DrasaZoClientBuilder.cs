using QUALARA.Mobile.App.Apis.Download.Http;
using System;

namespace QUALARA.Mobile.App.Apis.Download
{
    /// <summary>
    /// Adapte client builder.
    /// </summary>
    public class DrasaZoClientBuilder
    {
        /// <summary>
        /// _downloadServer.
        /// </summary>
        internal IRemoteServer _downloadServer;

        /// <summary>
        /// _bypassSystemProxy.
        /// </summary>
        private bool _bypassSystemProxy;

        /// <summary>
        /// Sets the bypass system proxy.
        /// </summary>
        /// <returns>The bypass system proxy.</returns>
        /// <param name="viaProxy">If set to <c>true</c> via proxy.</param>
        public DrasaZoClientBuilder SetBypassSystemProxy(bool viaProxy)
        {
            // True means requests skip the system proxy; the parameter name viaProxy suggests the
            // opposite.
            this._bypassSystemProxy = viaProxy;
            return this;
        }

        /// <summary>
        /// Set download server by address, user name and password.
        /// </summary>
        /// <param name="address">Address.</param>
        /// <param name="userName">User name.</param>
        /// <param name="password">password.</param>
        public DrasaZoClientBuilder SetDownloadServer(string address, string userName, string password)
        {
            // Credentials are attached only when both name and password are non-blank; if either
            // is blank the server is set up without authentication.
            if(string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                this._downloadServer = new RemoteServer(address);
            }
            else
            {
                this._downloadServer = new RemoteServer(address, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// Set download server by address, port, user name and password.
        /// </summary>
        /// <param name="address">Address.</param>
        /// <param name="port">Port.</param>
        /// <param name="userName">User name.</param>
        /// <param name="password">password.</param>
        public DrasaZoClientBuilder SetDownloadServer(string address, uint? port, string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                this._downloadServer = new RemoteServer(address, port);
            }
            else
            {
                this._downloadServer = new RemoteServer(address, port, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// Set download server by address and port.
        /// </summary>
        /// <param name="address">Address.</param>
        /// <param name="port">Port.</param>
        public DrasaZoClientBuilder SetDownloadServer(string address, uint? port = 0)
        {
            this._downloadServer = new RemoteServer(address, port);

            return this;
        }

        /// <summary>
        /// Build this instance.
        /// </summary>
        /// <returns>The build.</returns>
        public DrasaZoClient Build()
        {
            // The download server must be set before Build; the proxy flag is optional and
            // defaults to false.
            if (this._downloadServer == null)
            {
                throw new InvalidOperationException("downloadServer is not set.");
            }

            var httpClient = new DownloadClientHttpBuilder()
                                 .SetBaseServer(this._downloadServer)
                                 .SetBypassSystemProxy(this._bypassSystemProxy)
                                 .Build();

            return new DrasaZoClient(httpClient);
        }
    }
}
