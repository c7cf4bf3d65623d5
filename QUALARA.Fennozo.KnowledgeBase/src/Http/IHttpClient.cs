/*
 * Transport contract: posts a JSON request for an operation and returns the raw response.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    public interface IHttpClient : IDisposable
    {
        Task<HttpResponseMessage> PostAsync(string operation, string kbRequestInfo);
    }
}
