using System;
using com.fennozo.DrasaZo.Http;
namespace com.fennozo.DrasaZo {
    /// <summary>
    /// Collects server and proxy settings. Build requires one of the SetDownloadServer overloads to
    /// have been called first.
    /// </summary>
    public class DrasaZoClientBuilder
    {
        internal IRemoteServer _downloadServer;

        private bool _bypassSystemProxy;

        /// <summary>
        /// True turns the system proxy off for the built client.
        /// </summary>
        public DrasaZoClientBuilder SetBypassSystemProxy(bool viaProxy)
        {
            _bypassSystemProxy = viaProxy;
            return this;
        }
        /// <summary>
        /// set where the update resource located
        /// </summary>
        /// <param name="address">
        /// could either be address or address:port
        /// </param>
        /// <param name="userName">
        /// server username
        /// </param>
        /// <param name="password">
        /// server password
        /// </param>
        /// <returns>
        /// self instance
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// null or empty 
        /// </exception>
        public DrasaZoClientBuilder SetDownloadServer(string address, string userName, string password)
        {
            // Both values must be non-blank, otherwise the server is set without authentication. A
            // port embedded in the address ("host:8080") is split out by RemoteServer.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                _downloadServer = new RemoteServer(address);
            }
            else
            {
                _downloadServer = new RemoteServer(address, new BasicUserAuthentication(userName, password));
            }
            return this;
        }
        /// <summary>
        /// set where the update resource located
        /// </summary>
        /// <param name="address">
        /// </param>
        /// <param name="port">
        /// </param>
        /// <param name="userName">
        /// server username
        /// </param>
        /// <param name="password">
        /// server password
        /// </param>
        /// <returns>
        /// self instance
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// null or empty 
        /// </exception>
        public DrasaZoClientBuilder SetDownloadServer(string address, uint? port, string userName, string password)
        {
            // A null port throws ArgumentNullException inside RemoteServer.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                _downloadServer = new RemoteServer(address, port);
            }
            else
            {
                _downloadServer = new RemoteServer(address, port, new BasicUserAuthentication(userName, password));
            }
            return this;
        }
        /// <summary>
        /// set update resource server
        /// </summary>
        /// <param name="address">
        /// </param>
        /// <param name="port">
        /// </param>
        /// <returns>
        /// self instance
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// address / port null or empty 
        /// </exception>
        public DrasaZoClientBuilder SetDownloadServer(string address, uint? port = 0)
        {
            _downloadServer = new RemoteServer(address, port);
            return this;
        }
        /// <summary>
        /// Each call builds a new HTTP client from the current settings. Throws
        /// InvalidOperationException if no server was set.
        /// </summary>
        public DrasaZoClient Build()
        {
            if (_downloadServer == null)
            {
                throw new System.InvalidOperationException("downloadServer is not set.");
            }

            return new DrasaZoClient(new DownloadClientHttpBuilder().SetBaseServer(_downloadServer).SetBypassSystemProxy(_bypassSystemProxy).Build());
        }
    }
}
