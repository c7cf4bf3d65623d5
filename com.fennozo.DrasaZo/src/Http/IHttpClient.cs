/*
 * Disposable HTTP abstraction offering a URL download, a GET and a POST of an object, each
 * cancellable, plus SetRange, which takes a from and a to position as longs.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace com.fennozo.DrasaZo.Http
{
    public interface IHttpClient : IDisposable
    {
        Task<HttpResponseMessage> DownloadDataAsync(string url, CancellationToken cancellationToken);
        Task<HttpResponseMessage> GetAsync(string method, CancellationToken cancellationToken);
        Task<HttpResponseMessage> PostAsync(string requestUri, object value, CancellationToken cancellationToken);
        void SetRange(long from, long to);
    }
}
