/*
 * Implements the update-service calls on top of one IHttpClient. Each public method names a
 * relative path and wraps its filter in RequestOptions. GetAsync builds the query string with
 * PathBuilder and sends the GET, then either unwraps the Data envelope into T or, on a non-success
 * status, turns the response into a ServiceException through CreateException. The non-generic
 * overloads only fix T to the matching view model type.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using QUALARA.Fennozo.Business.UpdateEntities;
using QUALARA.Fennozo.UpdateService.Api.Api.Exceptions;
using QUALARA.Fennozo.UpdateService.Api.Api.Responses;
using QUALARA.Fennozo.UpdateService.Api.Extensions;
using QUALARA.Fennozo.UpdateService.Api.Http;

using Newtonsoft.Json;

namespace QUALARA.Fennozo.UpdateService.Api.Api
{
    internal class UpdateServiceApi : ICRSUpdateConfig
    {
        #region properties

        /// <summary>
        /// Created once in the constructor and shared by every call; relative paths resolve against
        /// its BaseAddress.
        /// </summary>
        private IHttpClient _client { get; }

        #endregion

        #region ctor

        internal UpdateServiceApi(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, System.Net.IWebProxy proxy)
        {
            _client = new DefaultHttpClient(baseAddress, apiVersion, userAuthentication, proxy);
        }

        #endregion

        #region Http methods

        private async Task<T> GetAsync<T>(string path, CancellationToken ct, RequestOptions requestOptions = null)
        {
            var requestPath = PathBuilder.BuildPath(path, requestOptions);

            using (var response = await _client.GetAsync(requestPath, ct).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // The exception is built before the response is disposed, because
                    // CreateException reads the body.
                    throw await CreateException(response);
                }
                 
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Builds the exception for a failed response: it uses the service's own error message when
        /// one is found, otherwise a fallback from Constants, and keeps the request URL and raw
        /// body alongside it.
        /// </summary>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            string requestUrl = string.Empty;
            string responseContent = string.Empty;
            string errorMessage = string.Empty;           
            int status = (int)responseMessage.StatusCode;

            //Custom error message from service
            ErrorResponse errorResponse = null;

            // ReadAsync looks for the Data envelope, so errorResponse is only filled when the
            // media type contains json, such as application/json, and the error object sits under
            // Data; otherwise it stays null.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                errorResponse = await responseMessage.Content.ReadAsync<ErrorResponse>().ConfigureAwait(false);
            }

            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            // The body is read again as raw text for ResponseContent, whatever its format.
            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (errorResponse != null)
            {
                errorMessage = errorResponse.Message;
            }
           
            // The four mapped codes get their own exception types, whose constructors fix
            // HttpStatusCode; a blank or missing service message falls back to the constant for
            // that code.
            switch (status)
            {
                case 400:
                    return ServiceException.Create<BadRequestException>((!string.IsNullOrWhiteSpace(errorMessage)) ? errorMessage : Constants.MSG_BAD_REQUEST_EXCEPTION, requestUrl, responseContent);
                case 401:
                    return ServiceException.Create<UnauthorizedException>((!string.IsNullOrWhiteSpace(errorMessage)) ? errorMessage : Constants.MSG_AUTHORISATION_EXCEPTION, requestUrl, responseContent);                    
                case 500:
                    return ServiceException.Create<InternalServerException>((!string.IsNullOrWhiteSpace(errorMessage)) ? errorMessage : Constants.MSG_INTERNAL_SERVER_EXCEPTION, requestUrl, responseContent);
                case 503:
                    return ServiceException.Create<UnavailableException>((!string.IsNullOrWhiteSpace(errorMessage)) ? errorMessage : Constants.MSG_UNAVAILABLE_EXCEPTION, requestUrl, responseContent);
                // Any other code, such as 404, gives a plain ServiceException carrying that
                // status, with MSG_DEFAULT_EXCEPTION when the service sent no message.
                default:
                    var errorMsg = (!string.IsNullOrWhiteSpace(errorMessage)) ? errorMessage : Constants.MSG_DEFAULT_EXCEPTION;                    
                    return new ServiceException(errorMsg) { RequestUrl = requestUrl, HttpStatusCode = status, ResponseContent = responseContent };
            }
        }
        #endregion

        #region QUALARAUpdateConfig

        /// <summary>
        /// A null filter sends no query parameters, giving just Update/LatestAvailableConfig/.
        /// </summary>
        public Task<T> GetLatestAvailableQUALARAUpdateConfigAsync<T>(ConfigFilter configFilter, CancellationToken ct)
        {
            return GetAsync<T>("Update/LatestAvailableConfig", ct, new RequestOptions(customData: configFilter));
        }

        public Task<ConfigResultViewModel> GetLatestAvailableQUALARAUpdateConfigAsync(ConfigFilter configFilter, CancellationToken ct)
        {
            return GetLatestAvailableQUALARAUpdateConfigAsync<ConfigResultViewModel>(configFilter, ct);
        }

        public Task<T> GetAvailableUpdatesAsync<T>(VehicleFilterData vehicleFilter, CancellationToken ct)
        {
            return GetAsync<T>("Update/AvailableUpdates", ct, new RequestOptions(customData: vehicleFilter));
        }

        public Task<AvailableUpdateViewModel> GetAvailableUpdatesAsync(VehicleFilterData vehicleFilter, CancellationToken ct)
        {
            return GetAvailableUpdatesAsync<AvailableUpdateViewModel>(vehicleFilter, ct);
        }

        #endregion
    }
}
