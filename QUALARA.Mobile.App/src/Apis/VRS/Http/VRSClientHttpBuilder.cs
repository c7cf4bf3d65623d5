/*
 * Records a remote server, then creates a VRSClient from that server's address, port and
 * authentication plus the base builder's handler.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Http
{
    internal class VRSClientHttpBuilder : HttpClientBuilder<VRSClient, VRSClientHttpBuilder>
    {
        private IRemoteServer _baseServer;

        internal VRSClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            _baseServer = baseServer;
            return this;
        }

        internal override VRSClient Build()
        {
            // SetBaseServer must be called first; otherwise _baseServer is null here.
            return new VRSClient(_baseServer.Address, _baseServer.Port, _baseServer.Authentication, _httpClientHandler);
        }
    }
}
