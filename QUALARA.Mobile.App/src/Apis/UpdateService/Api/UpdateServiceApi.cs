/*
 * Runs the update-service queries as GET requests. Each public method picks a relative path, wraps
 * its filter in RequestOptions so that the filter's properties become query parameters, and sends
 * the request through the DefaultHttpClient built in the constructor. A successful body is
 * unwrapped from its Data envelope and deserialized to the requested type. A failed response
 * becomes a ServiceException subtype chosen by status code. Its message comes from the JSON error
 * body when that body has a non-blank Message, and from a fixed Constants text otherwise.
 */
using QUALARA.Mobile.App.Apis.UpdateService.Api.Exceptions;
using QUALARA.Mobile.App.Apis.UpdateService.Api.Responses;
using QUALARA.Mobile.App.Apis.UpdateService.Extensions;
using QUALARA.Mobile.App.Apis.UpdateService.Http;
using QUALARA.Mobile.App.UpdateEntities;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    internal class UpdateServiceApi : ICRSUpdateConfig
    {
        /// <summary>
        /// Created once per instance, and it carries the base address, the version header and the
        /// credentials for every call.
        /// </summary>
        private IHttpClient _client { get; }

        internal UpdateServiceApi(string baseAddress, string apiVersion, IUserAuthentication? userAuthentication, IWebProxy? proxy)
        {
            _client = new DefaultHttpClient(baseAddress, apiVersion,userAuthentication, proxy);
        }

        private async Task<T> GetAsync<T>(string path, CancellationToken ct, RequestOptions? requestOptions = null)
        {
            // For example, "Update/AvailableUpdates" with a filter becomes
            // "Update/AvailableUpdates/?name=value&...".
            var pathQuery = PathBuilder.BuildPath(path, requestOptions);
            using (var response = await _client.GetAsync(pathQuery, ct).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // The exception is built inside the using block, so the error body can still
                    // be read before the response is disposed.
                    throw await CreateException(response);
                }
                // When the body's declared length is zero, ReadAsync returns default(T) instead of
                // parsing.
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Builds the exception for a non-success response. It records the request URL, the raw
        /// body and the status code, and picks a message from the server's error body or from a
        /// fixed text.
        /// </summary>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            var requestUrl = string.Empty;
            var message = string.Empty;
            var errorMessage = string.Empty;
            var status = (int)responseMessage.StatusCode;
            ErrorResponse? errorResponse = null;

            // A JSON error body is parsed through the same Data envelope as a success. A body
            // without Data leaves errorResponse null so the service exception is still produced.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                try
                {
                    errorResponse = await responseMessage.Content.ReadAsync<ErrorResponse>().ConfigureAwait(false);
                }
                catch (NullReferenceException)
                {
                    errorResponse = null;
                }
            }

            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            // The raw body is kept on the exception as ResponseContent whether or not JSON parsing
            // succeeded.
            message = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (errorResponse != null)
            {
                errorMessage = errorResponse.Message;
            }

            // Only 400, 401, 500 and 503 map to dedicated subtypes. Any other status, such as 403
            // or 404, falls to the default branch.
            switch (status)
            {
                case (int)HttpStatusCode.BadRequest:
                    // For example, a 400 whose error body has Message "bad filter" gives a
                    // BadRequestException with that text. A blank or missing Message gives the
                    // fixed bad request text.
                    return ServiceException.Create<BadRequestException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_BAD_REQUEST_EXCEPTION : errorMessage, requestUrl, message);
                case (int)HttpStatusCode.Unauthorized:
                    return ServiceException.Create<UnauthorizedException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_AUTHORISATION_EXCEPTION : errorMessage, requestUrl, message);
                case (int)HttpStatusCode.InternalServerError:
                    return ServiceException.Create<InternalServerException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_INTERNAL_SERVER_EXCEPTION : errorMessage, requestUrl, message);
                case (int)HttpStatusCode.ServiceUnavailable:
                    return ServiceException.Create<UnavailableException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_UNAVAILABLE_EXCEPTION : errorMessage, requestUrl, message);
                default:
                    // The base ServiceException is used here, and it records the actual status
                    // code so that callers can still tell cases apart.
                    return new ServiceException(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_DEFAULT_EXCEPTION)
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = message
                    };
            }
        }

        #region ICRSUpdateConfig

        /// <summary>
        /// The generic form lets the caller pick the type that the Data payload is deserialized
        /// into.
        /// </summary>
        public Task<T> GetLatestAvailableQUALARAUpdateConfigAsync<T>
            (ConfigFilter configFilter,CancellationToken ct)
        {
            return GetAsync<T>("Update/LatestAvailableConfig", ct, new RequestOptions(configFilter));
        }

        /// <summary>
        /// Convenience overload that fixes the result type to ConfigResultViewModel.
        /// </summary>
        public Task<ConfigResultViewModel> GetLatestAvailableQUALARAUpdateConfigAsync
            (ConfigFilter configFilter, CancellationToken ct)
        {
            return GetLatestAvailableQUALARAUpdateConfigAsync
                <ConfigResultViewModel>(configFilter, ct);
        }

        /// <summary>
        /// The vehicle filter's properties become the query string for the available-updates path.
        /// </summary>
        public Task<T> GetAvailableUpdatesAsync<T>(VehicleFilterData vehicleFilter, CancellationToken ct)
        {
            return GetAsync<T>("Update/AvailableUpdates", ct, new RequestOptions(vehicleFilter));
        }

        public Task<AvailableUpdateViewModel> GetAvailableUpdatesAsync(VehicleFilterData vehicleFilter, CancellationToken ct)
        {
            return GetAvailableUpdatesAsync<AvailableUpdateViewModel>(vehicleFilter, ct);
        }

        #endregion
    }
}
