/*
 * Contract for a disposable transport that posts operations relative to a base address and carries
 * the credentials it was given.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    public interface IHttpClient : IDisposable
    {
        IUserAuthentication UserAuthentication { get; set; }

        Task<HttpResponseMessage> PostAsync(string operation, string request);
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value);
    }
}
