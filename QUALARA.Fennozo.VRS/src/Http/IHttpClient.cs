/*
 * Posts a request string to a named operation and returns the raw HTTP response; implementations
 * are disposable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;

namespace QUALARA.Fennozo.VRS.Http
{
    public interface IHttpClient : IDisposable
    {
        Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = new CancellationToken());
    }
}
