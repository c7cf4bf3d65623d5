/*
 * GET-only client abstraction for the update service that takes a cancellation token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.UpdateService.Http
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> GetAsync(string operation, CancellationToken ct);
    }
}
