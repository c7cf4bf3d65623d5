/*
 * Fluent builder that turns a remote server description and an optional proxy into a
 * DefaultHttpClient through its widest constructor. The setters only store values and Build reads
 * them.
 */
using System.Net;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal class ExtranetServiceClientHttpBuilder : HttpClientBuilder<DefaultHttpClient, ExtranetServiceClientHttpBuilder>
    {
        private IRemoteServer _baseServer;
        private IWebProxy _webProxy;

        /// <summary>
        /// Must be called before Build; Build reads the server without a null check.
        /// </summary>
        internal ExtranetServiceClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            _baseServer = baseServer;
            return this;
        }

        /// <summary>
        /// This overload sets the proxy, not the server. Build uses it before the base class's
        /// SetSystemProxy value.
        /// </summary>
        internal ExtranetServiceClientHttpBuilder SetBaseServer(IWebProxy proxy)
        {
            _webProxy = proxy;
            return this;
        }

        internal override DefaultHttpClient Build()
        {
            // A server without a port passes null, so the address is used with whatever port it
            // already has.
            return new DefaultHttpClient(_baseServer.Address, _baseServer.Port.HasValue ? (uint?)(ushort)_baseServer.Port.Value : null, _baseServer.Authentication, _webProxy ?? _proxy);
        }
    }
}
