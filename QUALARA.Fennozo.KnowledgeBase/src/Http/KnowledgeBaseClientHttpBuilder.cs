/*
 * Builds a KnowledgeBaseClient for direct connections.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal class KnowledgeBaseClientHttpBuilder : HttpClientBuilder<KnowledgeBaseClient, KnowledgeBaseClientHttpBuilder>
    {
        private IRemoteServer _baseServer;

        internal KnowledgeBaseClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            _baseServer = baseServer;

            return this;
        }

        /// <summary>
        /// SetBaseServer must first be called with a non-null server, because its address, port and
        /// credentials are read here.
        /// </summary>
        internal override KnowledgeBaseClient Build()
        {
            return new KnowledgeBaseClient(_baseServer.Address, _baseServer.Port, _baseServer.Authentication, _bypassSystemProxy);
        }
    }
}
