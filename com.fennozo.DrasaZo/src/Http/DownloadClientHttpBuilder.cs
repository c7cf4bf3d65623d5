/*
 * Builder that turns an IRemoteServer and the inherited proxy-bypass flag into a DownloadClient.
 */
namespace com.fennozo.DrasaZo.Http
{
    class DownloadClientHttpBuilder : HttpClientBuilder<DownloadClient, DownloadClientHttpBuilder>
    {
        private IRemoteServer _baseServer;

        internal DownloadClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            _baseServer = baseServer;
            return this;
        }

        /// <summary>
        /// SetBaseServer must run first; with _baseServer null this dereference throws
        /// NullReferenceException.
        /// </summary>
        internal override DownloadClient Build()
        {
            return new DownloadClient(_baseServer.Address, _baseServer.Port, _baseServer.Authentication, _bypassSystemProxy);
        }
    }
}
