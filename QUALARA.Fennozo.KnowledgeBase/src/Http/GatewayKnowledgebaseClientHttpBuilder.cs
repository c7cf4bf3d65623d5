/*
 * Builds a GatewayKnowledgeBaseClient from a remote server description and the proxy flag.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal class GatewayKnowledgebaseClientHttpBuilder : HttpClientBuilder<GatewayKnowledgeBaseClient, GatewayKnowledgebaseClientHttpBuilder>
    {
        private IRemoteServer _gatewayServer;

        internal GatewayKnowledgebaseClientHttpBuilder SetGatewayServer(IRemoteServer gatewayServer)
        {
            _gatewayServer = gatewayServer;

            return this;
        }

        /// <summary>
        /// SetGatewayServer must first be called with a non-null server, because its address, port
        /// and credentials are read here.
        /// </summary>
        internal override GatewayKnowledgeBaseClient Build()
        {
            return new GatewayKnowledgeBaseClient(_gatewayServer.Address, _gatewayServer.Port, _gatewayServer.Authentication, _bypassSystemProxy);
        }
    }
}
