/*
 * Implements the config service client. Each retrieval method wraps a filter in RequestOptions and
 * calls GetAsync, which uses PathBuilder to turn the filter's properties into a query string,
 * sends a GET relative to the base address of the shared DefaultHttpClient, and unwraps the JSON
 * Data envelope into the requested type. CreateException turns any non-success status into a
 * ServiceException or one of its status-specific subclasses, which is then thrown. The
 * reachability check sends a bare GET to the base address and reports only whether the status was
 * a success.
 */
using com.fennozo.ConfigBusinessEntities;
using QUALARA.Fennozo.ConfigService.Api.Api.Exceptions;
using QUALARA.Fennozo.ConfigService.Api.Api.Responses;
using QUALARA.Fennozo.ConfigService.Api.Extensions;
using QUALARA.Fennozo.ConfigService.Api.Http;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ConfigService.Api.Api
{
    internal class ConfigServiceApi : IPredefinedQUALARAConfigApi
    {
        private IHttpClient _client { get; }

        internal ConfigServiceApi(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy webProxy)
        {
            // The base address, version header, basic credentials, proxy and five-second timeout
            // are fixed here, so every request from this instance shares them.
            _client = new DefaultHttpClient(baseAddress, apiVersion, userAuthentication, webProxy);
        }

        /// <summary>
        /// execute a HTTP GET request and read the response result
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <param name="requestOptions"></param>
        /// <returns></returns>
        private async Task<T> GetAsync<T>(string path, RequestOptions requestOptions = null)
        {
            // For the config endpoint this gives e.g.
            // "Config/LatestAvailableQUALARAConfig/?name=value&...": a trailing slash is added,
            // property names are lowercased, and null values and int zeros are left out.
            string requestPath = PathBuilder.BuildPath(path, requestOptions);

            using (var response = await _client.GetAsync(requestPath).ConfigureAwait(false))
            {
                // A status outside 200-299 skips deserialization, and CreateException reads the
                // body instead.
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }
                // A Content-Length of zero gives default(T); otherwise the body must hold a Data
                // property, whose JSON is deserialized into T.
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Checks if the api service is reachable
        /// </summary>
        /// <returns></returns>
        private async Task<bool> IsReachable()
        {
            bool isReachable = false;
            // No RequestUri is set, so HttpClient sends the request to its BaseAddress.
            HttpRequestMessage httpRequestMessage = new HttpRequestMessage { Method = HttpMethod.Get };
            // ResponseHeadersRead lets the call complete once headers arrive, without buffering
            // the body; timeouts and connection failures are not caught here and reach the caller.
            using (var response = await this._client.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead))
            {
                if (response.IsSuccessStatusCode)
                {
                    isReachable = true;
                }
            }
            return isReachable;
        }

        /// <summary>
        /// Creates the exception to create exceptions for <see cref="ServiceException"/>
        /// </summary>
        /// <returns>The exception.</returns>
        /// <param name="responseMessage">Response message.</param>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            var requestUrl = string.Empty;
            var responseContent = string.Empty;
            var errorMessage = string.Empty;
            int status = (int)responseMessage.StatusCode;

            ErrorResponse errorResponse = null;

            // Serialize response message to the content type.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                // The body is parsed only when the content type names JSON, and then through the
                // same Data envelope as successful responses; a body without Data gives no message.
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
            // The raw body is kept on the exception even when it is not JSON or could not be
            // parsed; GetAsync has already buffered the content, so it can be read a second time.
            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (errorResponse != null)
            {
                errorMessage = errorResponse.Message;
            }

            // Example: a 503 whose Data holds Message "down" gives an UnavailableException with
            // message "down"; a blank Message falls back to the matching constant.
            switch (status)
            {
                case 400: return ServiceException.Create<BadRequestException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_BAD_REQUEST_EXCEPTION, requestUrl, responseContent);
                case 401: return ServiceException.Create<UnauthorizedException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_AUTHORISATION_EXCEPTION, requestUrl, responseContent);
                case 500: return ServiceException.Create<InternalServerException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_INTERNAL_SERVER_EXCEPTION, requestUrl, responseContent);
                case 503: return ServiceException.Create<UnavailableException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_UNAVAILABLE_EXCEPTION, requestUrl, responseContent);
                // Statuses not listed, such as 403 or 404, get the base ServiceException, with the
                // numeric status copied onto it.
                default: return new ServiceException(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : Constants.MSG_DEFAULT_EXCEPTION)
                { RequestUrl = requestUrl, HttpStatusCode = status, ResponseContent = responseContent };
            }
        }

        #region IPredefinedQUALARAConfigApi

        /// <summary>
        /// Marked obsolete in the interface; sends the same request as the Async overloads, typed
        /// as PredefinedQUALARAConfigurationViewModel.
        /// </summary>
        public Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfig(QUALARAConfigFilter configFilter)
        {
            return this.RetrieveLatestAvailablePredefinedQUALARAConfig<PredefinedQUALARAConfigurationViewModel>(configFilter);
        }
      

        public Task<T> RetrieveLatestAvailablePredefinedQUALARAConfig<T>(QUALARAConfigFilter configFilter)
        {
            var requestOptions = new RequestOptions { CustomData = configFilter };
            return this.GetAsync<T>("Config/LatestAvailableQUALARAConfig", requestOptions);
        }

        public Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfigAsync(QUALARAConfigFilter configFilter)
        {
            return this.RetrieveLatestAvailablePredefinedQUALARAConfigAsync<PredefinedQUALARAConfigurationViewModel>(configFilter);
        }

        /// <summary>
        /// T must match the JSON found inside the response's Data property.
        /// </summary>
        public Task<T> RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T>(QUALARAConfigFilter configFilter)
        {
            var requestOptions = new RequestOptions { CustomData = configFilter };
            return this.GetAsync<T>("Config/LatestAvailableQUALARAConfig", requestOptions);
        }

        /// <summary>
        /// Checks whether the config service is available or not async.
        /// </summary>
        /// <returns></returns>
        public Task<bool> IsReachableAsync()
        {
            return IsReachable();
        }

        #endregion
    }
}
