using System;
using QUALARA.Fennozo.KnowledgeBase.Http;

namespace QUALARA.Fennozo.KnowledgeBase
{
    /// <summary>
    /// Collects the connection options and produces a client. SetFennozoKBServer must be called
    /// before Build; the other options default to false.
    /// </summary>
    public class FennozoKnowledgeBaseClientBuilder
    {
        internal IRemoteServer _kbServer;
        private bool _connectViaQUALARAGateway;
        private bool _bypassSystemProxy;

        /// <summary>
        /// Indicate if connect via QUALARA Gateway. Set to true to connect via QUALARA Gateway. Otherwise
        /// connect directly to the KB Server.
        /// NOTE: The default for this option if not set is directly connect to the KB Server.
        /// </summary>
        public FennozoKnowledgeBaseClientBuilder ConnectViaQUALARAGateway(Boolean viaGateway)
        {
            _connectViaQUALARAGateway = viaGateway;

            return this;
        }

        public FennozoKnowledgeBaseClientBuilder SetBypassSystemProxy(Boolean bypassSystemProxy)
        {
            _bypassSystemProxy = bypassSystemProxy;

            return this;
        }

        /// <summary>
        /// A blank user name or password silently drops authentication rather than throwing, so the
        /// request goes out without an Authorization header.
        /// </summary>
        public FennozoKnowledgeBaseClientBuilder SetFennozoKBServer(String address, String userName, String password)
        {
            // Ensure that username and password are not null or empty            

            if (String.IsNullOrWhiteSpace(userName) || String.IsNullOrWhiteSpace(password))
            {
                this._kbServer = new RemoteServer(address);
            }
            else
            {
                this._kbServer = new RemoteServer(address, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// The port is required here: RemoteServer throws ArgumentNullException when it is null.
        /// Use the overload without a port to parse "host:port" from the address.
        /// </summary>
        public FennozoKnowledgeBaseClientBuilder SetFennozoKBServer(String address, UInt32? port, String userName, String password)
        {
            // Ensure that username and password are not null or empty

            if (String.IsNullOrWhiteSpace(userName) || String.IsNullOrWhiteSpace(password))
            {
                this._kbServer = new RemoteServer(address, port);
            }
            else
            {
                this._kbServer = new RemoteServer(address, port, new BasicUserAuthentication(userName, password));
            }

            return this;
        }

        /// <summary>
        /// The same server details serve as the gateway or the KB server; only the URL path differs
        /// between the two HTTP clients.
        /// </summary>
        public FennozoKnowledgeBaseClient Build()
        {
            IHttpClient internalHttpClient = null;
            
            // Both checks throw whenever no server is set; they differ only in the message.
            if(_connectViaQUALARAGateway && _kbServer == null)
            {
                throw new InvalidOperationException("Cannot create an instance when connect via QUALARAGateway is set to true and no QUALARAGateway server details are set.");
            }

            if(_kbServer == null && !_connectViaQUALARAGateway)
            {
                throw new InvalidOperationException("kbServer is not set.");
            }
            
            if(_connectViaQUALARAGateway)
            {
                internalHttpClient = new GatewayKnowledgebaseClientHttpBuilder()
                                        .SetGatewayServer(this._kbServer)
                                        .SetBypassSystemProxy(_bypassSystemProxy)
                                        .Build();
            }
            else
            {
                internalHttpClient = new KnowledgeBaseClientHttpBuilder()
                                            .SetBaseServer(this._kbServer)
                                            .SetBypassSystemProxy(_bypassSystemProxy)
                                            .Build();
            }

            // Create KnowledgeBase from the HttpClient object passed in
            return new FennozoKnowledgeBaseClient(internalHttpClient);
        }
    }
}
