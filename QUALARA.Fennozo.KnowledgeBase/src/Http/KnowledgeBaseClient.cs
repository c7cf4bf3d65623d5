/*
 * Client variant for direct connections; it builds operation URLs from SERVICE_URL_KB, a path
 * relative to the base address.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal class KnowledgeBaseClient : DefaultHttpClient
    {
        internal KnowledgeBaseClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy) : base(baseAddress, port, userAuthentication, bypassSystemProxy) { }

        override protected string returnUrl(string operation)
        {
            return String.Format(Constants.SERVICE_URL_KB, operation);
        }
    }
}
