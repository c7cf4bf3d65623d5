/*
 * Abstraction over a single GET call, returning the raw response for the caller to check.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.UpdateService.Api.Http
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> GetAsync(string operation, CancellationToken ct);
    }
}
