/*
 * Turns the four vehicle registration queries into XML POST calls over an injected IHttpClient and
 * parses the XML replies. Each public method rejects a null request, then hands it to a typed
 * helper with a fixed operation name. The helper serializes the request with GenerateXml and calls
 * PostAsync. PostAsync either turns a failed HTTP status into a typed exception or deserializes
 * the body into the requested reply class. The client is the only state; it is set once in the
 * constructor and shared by all calls.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using QUALARA.Fennozo.VRS.Api.Exceptions;
using QUALARA.Fennozo.VRS.Http;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Api
{
    internal class VehicleRegistrationApi : IDispatchCentreApi, ILicensePlateApi, IRegistrationDataApi, IVINApi
    
    {
        #region Constructor

        /// <summary>
        /// Rejects a null client here, so later calls can use _serviceHttpClient without checking
        /// it.
        /// </summary>
        public VehicleRegistrationApi(IHttpClient httpClient)
        {
            if (httpClient == null)
            {
                throw new ArgumentNullException("httpClient");
            }

            _serviceHttpClient = httpClient;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Used by the license plate and VIN requests. Only this helper forwards a cancellation
        /// token; the VRS data and VRD data helpers always post with the default, uncancellable
        /// token.
        /// </summary>
        private async Task<T> vehicleRequestAction<T>(VehicleRequestInfo vehicleRequestInfo, string action, CancellationToken cancellationToken = new CancellationToken()) where T: class
        {
            string vrsRequestInfo = null;

            // An empty operation name is rejected before any XML is generated or any request is
            // sent.
            if (string.IsNullOrWhiteSpace(action))
            {
                throw new ArgumentNullException("action");
            }

            vrsRequestInfo = vehicleRequestInfo.GenerateXml();

            return await this.PostAsync<T>(action, vrsRequestInfo, cancellationToken);
        }

        private async Task<T> vrsDataRequestAction<T>(VrsDataRequestInfo vrsDataRequestInfo, string action) where T : class
        {
            string vrsRequestInfo = null;

            if (string.IsNullOrWhiteSpace(action))
            {
                throw new ArgumentNullException("action");
            }

            vrsRequestInfo = vrsDataRequestInfo.GenerateXml();

            var result = await this.PostAsync<T>(action, vrsRequestInfo);

            return result;
        }

        private async Task<T> vrdDataRequestAction<T>(VrdDataRequestInfo vrdDataRequestInfo, string action) where T : class
        {
            string vrsRequestInfo = null;

            if (string.IsNullOrWhiteSpace(action))
            {
                throw new ArgumentNullException("action");
            }

            vrsRequestInfo = vrdDataRequestInfo.GenerateXml();
            
            var result = await this.PostAsync<T>(action, vrsRequestInfo);

            return result;
        }

        /// <summary>
        /// Steps run in order: post, map a non-success status to an exception, reject a blank body,
        /// then deserialize as T. XML whose root element does not match T makes XmlSerializer throw
        /// InvalidOperationException.
        /// </summary>
        private async Task<T> PostAsync<T>(string operation, string vrsRequestInfo, CancellationToken cancellationToken = new CancellationToken()) where T : class
        {
            // The using block disposes the response once the reply has been parsed or an exception
            // has been raised.
            using (var response = await _serviceHttpClient.PostAsync(operation, vrsRequestInfo, cancellationToken).ConfigureAwait(false))
            {
                string responseContent = null;

                if (!response.IsSuccessStatusCode)
                {
                    // The error body is read here, inside the using block, before the response is
                    // disposed.
                    throw await createExceptionAsync(response).ConfigureAwait(false);
                }

                responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // A success status with an empty or whitespace-only body is treated as an error
                // and is not passed to the serializer.
                if (string.IsNullOrWhiteSpace(responseContent))
                {
                    throw new InvalidOperationException("Received empty reply");
                }

                using (var responseReader = new MemoryStream(Encoding.UTF8.GetBytes(responseContent)))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    var reply = serializer.Deserialize(responseReader) as T;
                    return reply;
                }
            }
        }

        /// <summary>
        /// Builds the exception for a failed response but does not throw it, and records the
        /// request URL and raw body on it. Example: a 403 with body 'denied' gives a
        /// VehicleRegistrationServiceNotAuthorisedException created from the fixed message, the URL
        /// and 'denied'.
        /// </summary>
        private async Task<Exception> createExceptionAsync(HttpResponseMessage responseMessage)
        {
            string requestUrl = string.Empty;
            string responseContent = string.Empty;

            int status = (int)responseMessage.StatusCode;
            // Depends on the response carrying the request message it answered, because its URI is
            // recorded on the exception.
            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            switch (status)
            {
                case 400:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceBadRequestException>("The server could not understand the request due to invalid syntax.", requestUrl, responseContent);
                case 401:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceAuthorisationException>("Access is denied due to invalid credentials.", requestUrl, responseContent);
                case 403:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceNotAuthorisedException>("The server understood the request but refuses to authorize it.", requestUrl, responseContent);
                case 500:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceInternalServerException>("The server encountered an unexpected condition that prevented it from fulfilling the request.", requestUrl, responseContent);
                // Any other status, such as 404 or 503, falls back to the base exception, with the
                // numeric code copied unchanged.
                default:
                    return new VehicleRegistrationServiceException("An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = responseContent
                    };
            }
        }

        #endregion

        #region IApi Implementation

        /// <summary>
        /// Posts to operation vrsdatarequest and deserializes the reply into VrsDataReply.
        /// </summary>
        public async Task<IVrsDataReply> RetrieveOnlineVrsResultsAsync(VrsDataRequestInfo vrsDataRequestInfo)
        {
            if (vrsDataRequestInfo == null)
            {
                throw new ArgumentNullException("onlineVrsResultsRequestInfo");
            }

            var vrsDataReply = await vrsDataRequestAction<VrsDataReply>(vrsDataRequestInfo, "vrsdatarequest").ConfigureAwait(false);
            
            return vrsDataReply;
        }

        /// <summary>
        /// The only public method that takes a cancellation token; it is passed through to the HTTP
        /// post.
        /// </summary>
        public async Task<ILicensePlateReply> RequestLicensePlate(VehicleRequestInfo licensePlateVehicleRequestInfo, CancellationToken cancellationToken = new CancellationToken())
        {
            if (licensePlateVehicleRequestInfo == null)
            {
                throw new ArgumentNullException("licensePlateVehicleRequestInfo");
            }

            var licensePlateReply = await vehicleRequestAction<LicensePlateReply>(licensePlateVehicleRequestInfo, "licenseplaterequest", cancellationToken).ConfigureAwait(false);
            
            return licensePlateReply;
        }

        public async Task<IVrdDataReply> RetrieveRegistrationDataAsync(VrdDataRequestInfo vrdDataRequestInfo)
        {
            if (vrdDataRequestInfo == null)
            {
                throw new ArgumentNullException(nameof(vrdDataRequestInfo));
            }

            var vrdDataReply = await vrdDataRequestAction<VrdDataReply>(vrdDataRequestInfo, "vrddatarequest").ConfigureAwait(false);
           
            return vrdDataReply;
        }

        /// <summary>
        /// Uses the same helper as RequestLicensePlate, but with operation vincoderequest and reply
        /// type VINReply.
        /// </summary>
        public async Task<IVINReply> RequestVIN(VehicleRequestInfo vinVehicleRequestInfo)
        {
            if (vinVehicleRequestInfo == null)
            {
                throw new ArgumentNullException("vinVehicleRequestInfo");
            }

            var vinReply = await vehicleRequestAction<VINReply>(vinVehicleRequestInfo, "vincoderequest").ConfigureAwait(false);
            
            return vinReply;
        }

        #endregion

        #region Local variables

        /// <summary>
        /// Set once by the constructor and used by every request; this class never disposes it.
        /// </summary>
        private readonly IHttpClient _serviceHttpClient;

        #endregion
    }
}
