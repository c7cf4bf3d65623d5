using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ConfigService.Api.Http
{
    /// <summary>
    /// Interface for HTTP Client wrapper
    /// </summary>
    public interface IHttpClient
    {
        /// <summary>
        /// Gets the asynchronous.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <returns></returns>
        Task<HttpResponseMessage> GetAsync(string operation);

        /// <summary>
        /// Sends the asynchronous.
        /// </summary>
        /// <param name="httpRequestMessage">The HTTP request message.</param>
        /// <param name="option">The option.</param>
        /// <returns></returns>
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption option);
    }
}
