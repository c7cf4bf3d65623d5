/*
 * Sends a request to the knowledge base service and turns the reply into result objects.
 * GetKnowledgeBaseDocuments checks its argument and calls sendKnowledgeBaseRequestAsync. That
 * method writes the request as JSON, posts it through the injected IHttpClient and reads the reply
 * body as XML into the requested type. A non-success status is not parsed: createException turns
 * it into a KnowledgeBaseServiceException chosen by status code, and that exception is thrown. The
 * class owns the IHttpClient, so disposing it disposes the client.
 */
using QUALARA.Fennozo.KnowledgeBase.Http;
using System;
using System.Xml;
using System.Xml.Serialization;
using QUALARA.Fennozo.KnowledgeBase.Models;
using QUALARA.Fennozo.KnowledgeBase.Api.Exceptions;
using QUALARA.Fennozo.KnowledgeBase.Models.KBReply;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;

namespace QUALARA.Fennozo.KnowledgeBase.Api
{
    internal class KnowledgeBaseApi : IDisposable, IKnowledgeBaseVehicleDocumentApi
    {
        private bool disposedValue = false; 
        private readonly IHttpClient _fennozoKBHttpClient;

        public KnowledgeBaseApi(IHttpClient httpClient)
        {
            _fennozoKBHttpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _fennozoKBHttpClient?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// T names the reply class, and operation is the name passed to IHttpClient.PostAsync,
        /// which builds the full URL from it. If the deserialized object is not a T, the method
        /// returns null.
        /// </summary>
        private async Task<T> sendKnowledgeBaseRequestAsync<T>(IKnowledgeBaseRequestInfo knowledgeBaseRequestInfo, string operation) where T : class
        {
            var responseString = string.Empty;
            var serializerRequest = string.Empty;
            serializerRequest = Newtonsoft.Json.JsonConvert.SerializeObject(knowledgeBaseRequestInfo);

            // The using block disposes the response and its content once the body has been read or
            // an exception leaves the block.
            using (var response = await _fennozoKBHttpClient.PostAsync(operation, serializerRequest).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // createException reads the error body before the response is disposed, so the
                    // thrown exception can carry it.
                    throw await createException(response);
                }

                responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // A blank body is reported here, before the serializer runs, as an
                // InvalidOperationException with its own message.
                if (string.IsNullOrWhiteSpace(responseString))
                {
                    throw new InvalidOperationException("Received empty reply");
                }

                var serializer = new XmlSerializer(typeof(T));

                // Any DTD in the reply makes the reader throw an XmlException, and with no
                // resolver set, external resources are not fetched.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

                using (var reader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(responseString)), readerSettings))
                {
                    T result = serializer.Deserialize(reader) as T;

                    return result;
                }
            }
        }

        /// <summary>
        /// Maps a failed response to an exception to throw. For example, a 403 reply becomes
        /// KnowledgeBaseServiceNotAuthorisedException. A 404 falls to the default branch, which
        /// builds the base type with MSG_DEFAULT_EXCEPTION and copies the URL, status and body into
        /// it.
        /// </summary>
        private async Task<KnowledgeBaseServiceException> createException(HttpResponseMessage responseMessage)
        {
            var requestUrl = string.Empty;
            var responseContent = string.Empty;
            var status = (Int32)responseMessage.StatusCode;

            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();

            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            switch (status)
            {
                case 400: return KnowledgeBaseServiceException.Create<KnowledgeBaseServiceBadRequestException>(Constants.MSG_BAD_REQUEST_EXCEPTION, requestUrl, responseContent);

                case 401: return KnowledgeBaseServiceException.Create<KnowledgeBaseServiceAuthorisationException>(Constants.MSG_AUTHORISATION_EXCEPTION, requestUrl, responseContent);

                case 403: return KnowledgeBaseServiceException.Create<KnowledgeBaseServiceNotAuthorisedException>(Constants.MSG_NOT_AUTHORISED_EXCEPTION, requestUrl, responseContent);

                case 500: return KnowledgeBaseServiceException.Create<KnowledgeBaseServiceInternalServerException>(Constants.MSG_INTERNAL_SERVER_EXCEPTION, requestUrl, responseContent);

                default: return new KnowledgeBaseServiceException(Constants.MSG_DEFAULT_EXCEPTION) { RequestUrl = requestUrl, HttpStatusCode = status, ResponseContent = responseContent };
            }
        }

        #region Vehicle Documents Operations
        public async Task<IVehicleDocumentResult> GetKnowledgeBaseDocuments(IKnowledgeBaseRequestInfo knowledgeBaseRequestInfo)
        {
            if (knowledgeBaseRequestInfo == null) { throw new ArgumentNullException(nameof(knowledgeBaseRequestInfo)); }

            // The reply's root element must match VehicleDocumentResult's XmlRoot name and
            // namespace, or deserialization throws.
            var knowledgeBaseDocuments = await this.sendKnowledgeBaseRequestAsync<VehicleDocumentResult>(knowledgeBaseRequestInfo, Constants.SERVICE_KB_OPERATION_VEHICLEDOCUMENTS).ConfigureAwait(false);

            return knowledgeBaseDocuments;
        }
        #endregion
    }

}
