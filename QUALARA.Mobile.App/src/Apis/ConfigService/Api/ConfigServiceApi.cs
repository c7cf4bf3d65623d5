/*
 * Fetches the latest predefined QUALARA configuration from a config service and checks whether
 * that service answers. Each retrieval method funnels into GetAsync. GetAsync builds a query path
 * from the filter through PathBuilder, sends a GET through the DefaultHttpClient built in the
 * constructor, and unwraps the JSON Data envelope with ReadAsync. A failure status becomes a
 * ServiceException subtype chosen by CreateException. IsReachableAsync only reports whether a bare
 * GET to the base address succeeded.
 */
using QUALARA.Mobile.App.Apis.ConfigService.Api.Exceptions;
using QUALARA.Mobile.App.Apis.ConfigService.Api.Responses;
using QUALARA.Mobile.App.Apis.ConfigService.Extensions;
using QUALARA.Mobile.App.Apis.ConfigService.Http;
using QUALARA.Mobile.App.QualaraConfiguration;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api
{
    internal class ConfigServiceApi : IPredefinedQUALARAConfigApi
    {
        /// <summary>
        /// baseAddress must be an absolute URI, since DefaultHttpClient passes it to new
        /// Uri(string); a relative one throws UriFormatException here.
        /// </summary>
        internal ConfigServiceApi(string baseAddress, string apiVersion,
            IUserAuthentication userAuthentication, System.Net.IWebProxy webProxy)
        {
            _client = new DefaultHttpClient(baseAddress, apiVersion, userAuthentication, webProxy);
        }
        private IHttpClient _client { get; }

        /// <summary>
        /// Returns the body's Data member deserialised as T, or default(T) when Content-Length is
        /// 0; a failure status never reaches ReadAsync.
        /// </summary>
        private async Task<T> GetAsync<T>(string path, RequestOptions requestOptions = null)
        {
            var requestPath = PathBuilder.BuildPath(path, requestOptions);
            using (var response = await _client.GetAsync(requestPath).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// With no RequestUri set, HttpClient sends the request to BaseAddress. A refused
        /// connection or the five-second client timeout surfaces as an exception, not as false.
        /// </summary>
        private async Task<bool> IsReachable()
        {
            bool isReachable = false;
            using (var response = await _client.SendAsync(new HttpRequestMessage { Method = HttpMethod.Get }, HttpCompletionOption.ResponseHeadersRead))
            {
                if (response.IsSuccessStatusCode)
                {
                    isReachable = true;
                }
            }
            return isReachable;
        }

        /// <summary>
        /// Builds the exception but does not throw it. For each status the server's Message wins
        /// over the fixed text unless it is null, empty or whitespace.
        /// </summary>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            string requestUrl = string.Empty;
            string response = string.Empty;
            string errorMessage = string.Empty;
            int status = (int)responseMessage.StatusCode;
            ErrorResponse errorResponse = null;

            // A text or HTML error page skips parsing and keeps the fixed message.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                // ReadAsync unwraps the Data member, so the server's error object is expected
                // inside that envelope too.
                // A JSON body without the Data envelope gives no parsed message.
                try
                {
                    // Only NullReferenceException is caught, so a body that is not valid JSON
                    // throws from the Newtonsoft deserialiser out of this method instead of
                    // producing a status-based exception.
                    errorResponse = await responseMessage.Content.ReadAsync<ErrorResponse>().ConfigureAwait(false);
                }
                catch (NullReferenceException)
                {
                    errorResponse = null;
                }
            }
            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            // GetAsync buffers the body, so it can be read again here as text after ReadAsync;
            // this raw text travels with the exception.
            response = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (errorResponse != null)
            {
                errorMessage = errorResponse.Message;
            }

            // Only 400, 401, 500 and 503 map to dedicated types; for example, 404 takes the
            // default branch and gives a ServiceException with HttpStatusCode 404.
            switch (status)
            {
                case 400: // Bad request
                    return ServiceException.Create<BadRequestException>(
                        !string.IsNullOrWhiteSpace(errorMessage) ? errorMessage :
                        "The server could not understand the request due to invalid syntax.",
                       requestUrl, response);

                case 401: // Unauthorized
                    return ServiceException.Create<UnauthorizedException>(
                        !string.IsNullOrWhiteSpace(errorMessage) ? errorMessage :
                        "Access is denied due to invalid credentials.",
                        requestUrl, response);

                case 500:
                    return ServiceException.Create<InternalServerException>(
                        !string.IsNullOrWhiteSpace(errorMessage) ? errorMessage :
                        "The server encountered an unexpected condition that prevented it from fulfilling the request.",
                        requestUrl, response);

                case 503:
                    return ServiceException.Create<UnavailableException>(
                        !string.IsNullOrWhiteSpace(errorMessage) ? errorMessage :
                        "The server is not ready to handle the request. The server may be down for maintenance or is overloaded",
                        requestUrl, response);

                default:
                    return new ServiceException(
                        !string.IsNullOrWhiteSpace(errorMessage) ? errorMessage :
                        "An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = response
                    };
            }
        }

        public Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfig(QUALARAConfigFilter configFilter)
        {
            return RetrieveLatestAvailablePredefinedQUALARAConfig<PredefinedQUALARAConfigurationViewModel>(configFilter);
        }

        public Task<T> RetrieveLatestAvailablePredefinedQUALARAConfig<T>(QUALARAConfigFilter configFilter)
        {
            // The obsolete and Async variants send this same request. If the filter had a single
            // property Region set to "A B", the path would be
            // Config/LatestAvailableQUALARAConfig/?region=A%20B.
            return GetAsync<T>($"Config/LatestAvailableQUALARAConfig",
                new RequestOptions { CustomData = configFilter });
        }

        public Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfigAsync(QUALARAConfigFilter configFilter)
        {
            return RetrieveLatestAvailablePredefinedQUALARAConfigAsync<PredefinedQUALARAConfigurationViewModel>(configFilter);
        }

        public Task<T> RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T>(QUALARAConfigFilter configFilter)
        {
            return GetAsync<T>($"Config/LatestAvailableQUALARAConfig",
                new RequestOptions { CustomData = configFilter });
        }

        public Task<bool> IsReachableAsync()
        {
            return IsReachable();
        }
    }
}
