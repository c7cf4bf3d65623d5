/*
 * POST abstraction for the OCR service that sends a typed value, with or without a cancellation
 * token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.OcrService.Http
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value);
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken);
    }
}
