/*
 * Client for the OCR service's numberplate and VIN recognition endpoints. Each public Retrieve
 * method posts its request object to a fixed relative path through PostAsync. PostAsync picks an
 * HTTP client for that path and throws a status-specific ServiceException for a non-success
 * response. Otherwise it unwraps the response's Data envelope into the result type. A new HTTP
 * client is built for every call from the base address, version, credentials and proxy held in the
 * fields.
 */
using Newtonsoft.Json;
using QUALARA.Mobile.App.Apis.OcrService.Api.Exceptions;
using QUALARA.Mobile.App.Apis.OcrService.Api.Responses;
using QUALARA.Mobile.App.Apis.OcrService.Extensions;
using QUALARA.Mobile.App.Apis.OcrService.Http;
using QUALARA.Mobile.App.OcrEntities;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.OcrService.Api
{
    internal class OCRServiceApi : INumberplateApi, IVinApi
    {
        private readonly string _baseAddress;
        private readonly string _apiVersion;
        private readonly IUserAuthentication _userAuthentication;
        private readonly IWebProxy _proxy;

        /// <summary>
        /// A null baseAddress or apiVersion throws ArgumentNullException. userAuthentication and
        /// proxy may be null: the HTTP clients then send no Authorization header and set no
        /// handler-level proxy.
        /// </summary>
        public OCRServiceApi(string baseAddress, string apiVersion, IUserAuthentication userAuthentication,  IWebProxy proxy = null)
        {
            _baseAddress = baseAddress ?? throw new ArgumentNullException(nameof(baseAddress));
            _apiVersion = apiVersion ?? throw new ArgumentNullException(nameof(apiVersion));
            _userAuthentication = userAuthentication;
            _proxy = proxy;
        }

        private async Task<T> PostAsync<T>(string path, object value)
        {
            using (HttpResponseMessage response = await GetHttpClient(path).PostAsync<object>(path, value))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Used by every retrieval method. The response is disposed when the using block ends, so
        /// both the error text and the result are awaited and read inside the block.
        /// </summary>
        private async Task<T> PostAsync<T>(string path, object value, CancellationToken cancellationToken)
        {
            using (HttpResponseMessage response = await GetHttpClient(path).PostAsync<object>(path, value, cancellationToken))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await CreateException(response);
                }
                return await response.Content.ReadAsync<T>().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Turns a failed response into an exception that carries the request URL, the status and
        /// the raw body. For example, a 401 whose JSON body is {"Data":{"Message":"Token expired"}}
        /// becomes an UnauthorizedException with the message "Token expired". A 401 with an HTML
        /// body gets the default credentials text instead.
        /// </summary>
        private async Task<Exception> CreateException(HttpResponseMessage responseMessage)
        {
            string errorMessage = string.Empty;
            int status = (int)responseMessage.StatusCode;
            ErrorResponse errorResponse = null;
            // The error body is read through the Data envelope; a JSON error without Data falls
            // back to the default message for its status.
            if (responseMessage.Content.Headers.ContentType?.MediaType?.Contains("json") == true)
            {
                try
                {
                    errorResponse = await responseMessage.Content.ReadAsync<ErrorResponse>().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    errorResponse = null;
                }
            }

            // HttpClient sets RequestMessage on the response it returns, so this URI is the
            // absolute address that was posted to.
            string requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            // The body is read a second time here. This works because HttpClient.PostAsync buffers
            // the whole response content before returning.
            string responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (errorResponse != null)
                errorMessage = errorResponse.Message;

            // Only 400, 401, 413, 500 and 503 get dedicated exception types. In every case, a
            // blank or whitespace server message falls back to that status's fixed text.
            switch (status)
            {
                case 400:
                    return ServiceException.Create<BadRequestException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "The server could not understand the request due to invalid syntax.",
                    requestUrl, responseContent);
                case 401:
                    return ServiceException.Create<UnauthorizedException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "Access is denied due to invalid credentials.",
                       requestUrl, responseContent);
                case 413:
                    return ServiceException.Create<PayloadTooLargeException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "The request entity is larger than limits defined by server.",
                        requestUrl, responseContent);
                case 500:
                    return ServiceException.Create<InternalServerException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "The server encountered an unexpected condition that prevented it from fulfilling the request.",
                       requestUrl, responseContent);
                case 503:
                    return ServiceException.Create<UnavailableException>(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "The server is not ready to handle the request. The server may be down for maintenance or is overloaded",
                       requestUrl, responseContent);
                // Any other status, such as 404 or 502, yields a plain ServiceException whose
                // properties are set directly, including the numeric status.
                default:
                    return new ServiceException(!string.IsNullOrWhiteSpace(errorMessage) ? errorMessage : "An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = responseContent,
                    };
            }

        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Only the path "Numberplate/Recognise" is
        /// sent as multipart form data; every other path is sent as a JSON body.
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
        /// Both request data types for a country variant post to the same path. The server receives
        /// whatever properties the given type serializes to in JSON.
        /// </summary>
        public Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return PostAsync<NumberplateOCRResultViewModel>("Numberplate/RecogniseBytes", numberplateData, cancellationToken);
        }

        public Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return PostAsync<NumberplateAustriaOCRResultViewModel>("NumberplateAustria/RecogniseBytes", numberplateData, cancellationToken);
        }

        public Task<NumberplateOCRResultViewModel> RetrieveAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return PostAsync<NumberplateOCRResultViewModel>("Numberplate/RecogniseBytes", numberplateData, cancellationToken);
        }

        public Task<NumberplateAustriaOCRResultViewModel> RetrieveAustriaOCRAsync(NumberplateRequestEncodedData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return PostAsync<NumberplateAustriaOCRResultViewModel>("NumberplateAustria/RecogniseBytes", numberplateData, cancellationToken);
        }

        /// <summary>
        /// Unlike the other methods, this one awaits the post and returns its own task. The result
        /// is the list deserialized from the envelope's Data array.
        /// </summary>
        public async Task<List<VinOcrResult>> RetrieveVinOcrAsync(VinOcrRequestUploadData numberplateData, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await PostAsync<List<VinOcrResult>>("Vin/Recognise", numberplateData, cancellationToken);
        }


    }
}
