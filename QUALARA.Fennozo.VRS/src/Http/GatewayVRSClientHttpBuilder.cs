/*
 * Builds a GatewayVRSClient from the address, port and authentication of the server given to
 * SetGatewayServer, plus the handler held by the base builder, so SetGatewayServer must be called
 * before Build.
 */
using System.Net.Http;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class GatewayVRSClientHttpBuilder : HttpClientBuilder<GatewayVRSClient, GatewayVRSClientHttpBuilder>
    {
        private IRemoteServer _gatewayServer;

        internal GatewayVRSClientHttpBuilder SetGatewayServer(IRemoteServer gatewayServer)
        {
            _gatewayServer = gatewayServer;

            return this;
        }

        internal override GatewayVRSClient Build()
        {
            return new GatewayVRSClient(_gatewayServer.Address, _gatewayServer.Port, _gatewayServer.Authentication, _httpClientHandler);
        }
    }
}
