/*
 * Client variant for the gateway route. It differs from KnowledgeBaseClient only in building
 * operation URLs from SERVICE_URL_KB_GATEWAY, a host-rooted path.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal class GatewayKnowledgeBaseClient : DefaultHttpClient
    {
        internal GatewayKnowledgeBaseClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy) : base(baseAddress, port, userAuthentication, bypassSystemProxy) { }

        override protected string returnUrl(string operation)
        {
            return String.Format(Constants.SERVICE_URL_KB_GATEWAY, operation);
        }
    }
}
