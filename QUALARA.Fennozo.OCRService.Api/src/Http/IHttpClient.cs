/*
 * Transport abstraction: posts a value to an operation path relative to the client's base address,
 * with optional cancellation.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Http
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value);
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken);
    }
}
