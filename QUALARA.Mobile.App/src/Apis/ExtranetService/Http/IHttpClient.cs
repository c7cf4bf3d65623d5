/*
 * Disposable client abstraction with settable credentials and two POST forms: one sends a prepared
 * string body, and one sends a typed value whose encoding is left to the implementation.
 */
using QUALARA.Mobile.App.Apis.ExtranetService.Api;
using QUALARA.Mobile.App.Apis.ExtranetService.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Http
{
    public interface IHttpClient : IDisposable
    {
        IUserAuthentication UserAuthentication { get; set; }
        Task<HttpResponseMessage> PostAsync(string operation, string request);
        Task<HttpResponseMessage> PostAsync<T>(string operation, T value);
    }
}
