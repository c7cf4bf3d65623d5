/*
 * Abstracts the two HTTP calls ConfigServiceApi needs: a GET by relative path and a send with a
 * completion option.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ConfigService.Http
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> GetAsync(string operation);
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption option);
    }
}
