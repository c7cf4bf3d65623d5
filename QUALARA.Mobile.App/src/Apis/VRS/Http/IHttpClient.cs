using System.Net.Http.Headers;
using System.Net.Http.Json;
using QUALARA.Mobile.App.Apis.Vrs;
using QUALARA.Mobile.App.Apis.VRS.Http.Exceptions;
using QUALARA.Mobile.App.Apis.VRS.Models;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

/// <summary>
/// We need an HTTP Client interface to get the ability to send our custom http client from the outside.
/// If we need to send some info outside from our request we might send it as a dictionary object.
/// With the dictionary object, we might be able to decorate our http client.
/// use the <see cref="GetAsync"/> method to send HTTP GET request
/// </summary>
public interface IHttpClient : IDisposable
{
	/// <summary>
	/// Send as HTTP GET Request
	/// </summary>
	/// <returns><see cref="HttpResponseMessage"/></returns>
	/// <exception cref="HttpInvalidRequestException"></exception>
	Task<HttpResponseMessage> GetAsync(string operation, CancellationToken cancellationToken);

	/// <summary>
	/// Send as HTTP POST Request
	/// </summary>
	/// <returns><see cref="HttpResponseMessage"/></returns>
	/// <exception cref="HttpInvalidRequestException"></exception>
	Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = default);
}
