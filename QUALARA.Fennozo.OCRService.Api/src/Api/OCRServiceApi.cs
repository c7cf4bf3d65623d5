/*
 * Turns typed recognition requests into HTTP POSTs and turns the replies back into typed results.
 * Each public method names a relative path and calls PostAsync. PostAsync asks GetHttpClient for a
 * new transport built from the stored address, version, credentials and proxy. A success reply is
 * unwrapped from its Data envelope by ReadAsync. Any other status is mapped by CreateException
 * into a ServiceException subtype, which is then thrown.
 */
using QUALARA.Fennozo.OCRService.Api.Api.Exceptions;
using QUALARA.Fennozo.OCRService.Api.Api.Responses;
using QUALARA.Fennozo.OCRService.Api.Extensions;
using QUALARA.Fennozo.OCRService.Api.Http;
using QUALARA.Fennozo.Business.OCREntities;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Api
{
    internal class OCRServiceApi : INumberplateApi, IVinApi
    {
        private readonly string _baseAddress;
        private readonly string _apiVersion;
        private readonly IUserAuthentication _userAuthentication;
        private readonly System.Net.IWebProxy _proxy;
        public OCRServiceApi(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, System.Net.IWebProxy proxy = null)
        {
            // Base address and version are required, so null fails here rather than at the first
            // request; credentials and proxy may be null.
            _baseAddress = baseAddress ?? throw new ArgumentNullException(nameof(baseAddress));
            _apiVersion = apiVersion ?? throw new ArgumentNullException(nameof(apiVersion));
            _userAuthentication = userAuthentication;
            _proxy = proxy;
        }
        /// <summary>
        /// Same flow as the overload below, but the send cannot be cancelled.
        /// </summary>
        private async Task<T> PostAsync<T>(string path, object value)
        {

            using (HttpResponseMessage response = await GetHttpClient(path).PostAsync(path, value))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }

                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }
        /// <summary>
        /// A new transport is built for every call, so nothing is shared between requests; a
        /// success body with Content-Length 0 yields default(T).
        /// </summary>
        private async Task<T> PostAsync<T>(string path, object value, CancellationToken cancellationToken)
        {
            using (var response = await GetHttpClient(path).PostAsync(path, value, cancellationToken))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }

                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Builds, but does not throw, the exception for a failed reply: it prefers the server's
        /// message, falls back to a fixed text per status, and records the URL and raw body.
        /// </summary>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            var errorMessage = string.Empty;
            var status = (int)responseMessage.StatusCode;
            ErrorResponse errorResponse = null;
            // Only parse a body whose media type contains "json", e.g. application/json; any other
            // type goes straight to the default message for its status.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                // A JSON body without the Data envelope gives no parsed message.
                try
                {
                    errorResponse = await responseMessage.Content.ReadAsync<ErrorResponse>().ConfigureAwait(false);
                }
                catch (NullReferenceException)
                {
                    errorResponse = null;
                }
            }

            var requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            // The raw body is kept whatever its type, so callers can inspect a response that did
            // not parse.
            var content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (errorResponse != null)
            {
                errorMessage = errorResponse.Message;
            }

            // Example: a 404 reply has no case, so it becomes a plain ServiceException carrying
            // status 404, with MSG_DEFAULT_EXCEPTION unless the body supplied a non-whitespace
            // Message.
            switch (status)
            {
                case 400:
                    return ServiceException.Create<BadRequestException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_BAD_REQUEST_EXCEPTION : errorMessage, requestUrl, content);
                case 401:
                    return ServiceException.Create<UnauthorizedException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_AUTHORISATION_EXCEPTION : errorMessage, requestUrl, content);
                case 413:
                    return ServiceException.Create<PayloadTooLargeException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_PAYLOAD_TOO_LARGE_EXCEPTION : errorMessage, requestUrl, content);
                case 500:
                    return ServiceException.Create<InternalServerException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_INTERNAL_SERVER_EXCEPTION : errorMessage, requestUrl, content);
                case 503:
                    return ServiceException.Create<UnavailableException>(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_UNAVAILABLE_EXCEPTION : errorMessage, requestUrl, content);
                default:
                    return new ServiceException(string.IsNullOrWhiteSpace(errorMessage) ? Constants.MSG_DEFAULT_EXCEPTION : errorMessage) { RequestUrl = requestUrl, HttpStatusCode = status, ResponseContent = content };
            }
        }
        /// <summary>
        /// The path match is exact and case-sensitive. Only "Numberplate/Recognise" is sent as
        /// multipart form; every other path, including the RecogniseBytes and Vin/Recognise calls
        /// below, goes as a JSON body.
        /// </summary>
        private IHttpClient GetHttpClient(string path)
        {
            if (path.Equals("Numberplate/Recognise"))
            {
                return new MultipartFormHttpClient(_baseAddress, _apiVersion, _userAuthentication, _proxy);
            }

            return new DefaultHttpClient(_baseAddress, _apiVersion, _userAuthentication, _proxy);
        }
        /// <summary>
        /// The upload overload and the encoded overload post to the same endpoint; the body is
        /// whatever JSON the given request type serialises to.
        /// </summary>
        public Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        => PostAsync<NumberplateOCRResultViewModel>("Numberplate/RecogniseBytes", numberplateData, cancellationToken);
        public Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        => PostAsync<NumberplateAustriaOCRResultViewModel>("NumberplateAustria/RecogniseBytes", numberplateData, cancellationToken);
        public Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        => PostAsync<NumberplateOCRResultViewModel>("Numberplate/RecogniseBytes", numberplateData, cancellationToken);
        public Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        => PostAsync<NumberplateAustriaOCRResultViewModel>("NumberplateAustria/RecogniseBytes", numberplateData, cancellationToken);
        /// <summary>
        /// Awaits the shared PostAsync, so a non-success reply surfaces as the mapped
        /// ServiceException.
        /// </summary>
        public async Task<List<VinOcrResult>> RetrieveVinOcrAsync(VinOcrRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await PostAsync<List<VinOcrResult>>("Vin/Recognise", numberplateData, cancellationToken);

        }

    }
}
