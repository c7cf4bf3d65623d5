/*
 * Calls the vehicle registration service through an injected IHttpClient. The plate, VIN, VRS data
 * and VRD data requests turn their request object into XML with GenerateXml and POST it under a
 * fixed action name. The supported-countries query is a GET that puts the licence code in the path
 * and the language number in the query. Every successful reply is read as text and deserialized
 * with XmlSerializer into the concrete reply type, and an empty body raises
 * InvalidOperationException. A failed status code becomes a VehicleRegistrationServiceException
 * subtype chosen by that code, with a fixed message.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Net;
using System.Net.Http;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.VRS.Http;
using QUALARA.Mobile.App.Apis.VRS.Extensions;
using QUALARA.Mobile.App.Apis.VRS.Api.Exceptions;
using QUALARA.Mobile.App.Apis.VRS.Models;
using QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;
using QUALARA.Fennozo.Globals.Enums;
using System.Web;

namespace QUALARA.Mobile.App.Apis.VRS.Api
{
    internal class VehicleRegistrationApi : IDispatchCentreApi, ILicensePlateApi, IRegistrationDataApi, IVINApi, IVisSupportedCountriesApi
    {
        /// <summary>
        /// One client serves every call. This class never disposes it, so its lifetime belongs to
        /// whoever passed it in.
        /// </summary>
        private readonly IHttpClient _serviceHttpClient;

        public VehicleRegistrationApi(IHttpClient httpClient)
        {
            // A null client is rejected here, so later calls need no check.
            _serviceHttpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        /// <summary>
        /// Shared by the plate and VIN requests. Only the plate request supplies a cancellation
        /// token; VIN uses the default.
        /// </summary>
        private async Task<T> vehicleRequestAction<T>(VehicleRequestInfo vehicleRequestInfo, string action, CancellationToken cancellationToken = default) where T : class
        {
            string vehicleRequestInfoAsXml = null;

            // Only the action name is checked here. The public callers have already rejected a
            // null request object.
            if (String.IsNullOrWhiteSpace(action)) throw new ArgumentNullException(nameof(action));
            vehicleRequestInfoAsXml = vehicleRequestInfo.GenerateXml();

            return await this.PostAsync<T>(action, vehicleRequestInfoAsXml, cancellationToken);
        }

        private async Task<VisSupportedCountriesReply> VisSupportedCountriesRequestAction(string licenseCode, QUALARALocale language)
        {
            // This guard rejects only null or empty input. RequestVisSupportedCountries has
            // already rejected whitespace.
            ArgumentException.ThrowIfNullOrEmpty(licenseCode);
            // Encoding keeps the code inside one path segment. For example, "AB/12" becomes
            // "AB%2f12".
            licenseCode = HttpUtility.UrlEncode(licenseCode);
            // The language is sent as its numeric value. For example, an enum value of 3 gives
            // "?languageId=3".
            string pathAndQuery = $"AvailableCountries/{licenseCode}?languageId={(int)language}";
            return await GetAsync<VisSupportedCountriesReply>(pathAndQuery);
        }
        /// <summary>
        /// Same steps as vehicleRequestAction for VRS data, but with no cancellation token.
        /// </summary>
        private async Task<T> vrsDataRequestAction<T>(VrsDataRequestInfo vrsDataRequestInfo, string action) where T : class
        {
            string onlineVrsResultsRequestInfoAsXml = null;

            if (String.IsNullOrWhiteSpace(action)) throw new ArgumentNullException(nameof(action));
            onlineVrsResultsRequestInfoAsXml = vrsDataRequestInfo.GenerateXml();

            return await this.PostAsync<T>(action, onlineVrsResultsRequestInfoAsXml);
        }

        /// <summary>
        /// Same steps for VRD data, also with no cancellation token.
        /// </summary>
        private async Task<T> vrdDataRequestAction<T>(VrdDataRequestInfo vrdDataRequestInfo, string action) where T : class
        {
            string vrdDataRequestInfoAsXml = null;

            if (String.IsNullOrWhiteSpace(action)) throw new ArgumentNullException(nameof(action));
            vrdDataRequestInfoAsXml = vrdDataRequestInfo.GenerateXml();

            return await this.PostAsync<T>(action, vrdDataRequestInfoAsXml);
        }

        /// <summary>
        /// Sends the XML text under the operation name. The client decides the full URL and the
        /// content type. The method then turns the reply into T or throws.
        /// </summary>
        private async Task<T> PostAsync<T>(string operation, string vrsRequestInfo, CancellationToken cancellationToken = default) where T : class
        {
            using (var response = await _serviceHttpClient.PostAsync(operation, vrsRequestInfo, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // The error is built while the response is still open, so its body can be
                    // copied into the exception.
                    throw await createExceptionAsync(response).ConfigureAwait(false);
                }

                var responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(responseMessage))
                {
                    // An empty or whitespace reply raises this exception instead of returning
                    // null.
                    throw new InvalidOperationException("Received empty reply");

                }
                // The text is turned back into UTF-8 bytes so that XmlSerializer can read it as a
                // stream. XML that does not match T makes Deserialize throw.
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(responseMessage)))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return serializer.Deserialize(stream) as T;
                }
            }
        }

        /// <summary>
        /// Like PostAsync, this reads the body and treats an empty or whitespace body as an empty
        /// reply, whether or not a Content-Length header is present.
        /// </summary>
        private async Task<T> GetAsync<T>(string operation) where T : class
        {
            // Uses CancellationToken.None, so callers cannot cancel this request.
            using (var response = await _serviceHttpClient.GetAsync(operation, CancellationToken.None).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createExceptionAsync(response).ConfigureAwait(false);
                }

                var stringResponse = await response.Content.ReadAsStringAsync();
                if (string.IsNullOrWhiteSpace(stringResponse))
                {
                    throw new InvalidOperationException("Recieved empty reply");
                }

                var serializer = new XmlSerializer(typeof(T));
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(stringResponse)))
                {
                    return serializer.Deserialize(stream) as T;
                }
            }

        }

        /// <summary>
        /// Maps 400, 401, 403 and 500 to dedicated subtypes with fixed texts. The response body is
        /// only stored, never parsed for a message. Any other status, such as 503, gives the base
        /// exception carrying the real code.
        /// </summary>
        private async Task<Exception> createExceptionAsync(HttpResponseMessage responseMessage)
        {
            var requestUrl = string.Empty;
            var message = string.Empty;
            var status = (int)(responseMessage.StatusCode);

            // RequestMessage.RequestUri is the absolute URL that was actually sent, including the
            // base address.
            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            message = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            switch (status)
            {
                case (int)HttpStatusCode.BadRequest:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceBadRequestException>("The server could not understand the request due to invalid syntax.", requestUrl, message);
                case (int)HttpStatusCode.Unauthorized:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceAuthorisationException>("Access is denied due to invalid credentials.", requestUrl, message);
                case (int)HttpStatusCode.Forbidden:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceNotAuthorisedException>("The server understood the request but refuses to authorize it.", requestUrl, message);
                case (int)HttpStatusCode.InternalServerError:
                    return VehicleRegistrationServiceException.Create<VehicleRegistrationServiceInternalServerException>("The server encountered an unexpected condition that prevented it from fulfilling the request.", requestUrl, message);
                default:
                    return new VehicleRegistrationServiceException("An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = message
                    };
            }
        }

        /// <summary>
        /// send the vrs data request for retrieving vehicle registration status through a service interface
        /// </summary>
        /// <param name="vrsDataRequestInfo">the vrs request object which contains the request information</param>
        /// <returns>vrs call reply object</returns>
        public async Task<IVrsDataReply> RetrieveOnlineVrsResultsAsync(VrsDataRequestInfo vrsDataRequestInfo)
        {
            // Rejects null up front, before any XML is generated or any request is sent.
            if (vrsDataRequestInfo == null) throw new ArgumentNullException(nameof(vrsDataRequestInfo));

            // The concrete VrsDataReply that the XML is deserialized into is returned through its
            // interface.
            return await vrsDataRequestAction<VrsDataReply>(vrsDataRequestInfo, "vrsdatarequest").ConfigureAwait(false);
        }

        /// <summary>
        /// send the license plate vehicle request
        /// </summary>
        /// <param name="licensePlateVehicleRequestInfo">the licnese plate vehicle requiest data object</param>
        /// <returns>reply from the service</returns>
        public async Task<ILicensePlateReply> RequestLicensePlate(VehicleRequestInfo licensePlateVehicleRequestInfo, CancellationToken cancellationToken = default)
        {
            if (licensePlateVehicleRequestInfo == null) throw new ArgumentNullException(nameof(licensePlateVehicleRequestInfo));

            // The caller's token reaches the HTTP call, so this plate request can be cancelled.
            return await vehicleRequestAction<LicensePlateReply>(licensePlateVehicleRequestInfo, "licenseplaterequest", cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// send the vrd data request
        /// </summary>
        /// <param name="vrdDataRequestInfo">the vrd historial data request data object</param>
        /// <returns>the reply from the service</returns>
        public async Task<IVrdDataReply> RetrieveRegistrationDataAsync(VrdDataRequestInfo vrdDataRequestInfo)
        {
            if (vrdDataRequestInfo == null) throw new ArgumentNullException(nameof(vrdDataRequestInfo));

            return await vrdDataRequestAction<VrdDataReply>(vrdDataRequestInfo, "vrddatarequest").ConfigureAwait(false);
        }

        ///<inheritdoc/>
        public async Task<IVINReply> RequestVIN(VehicleRequestInfo vinVehicleRequestInfo)
        {
            if (vinVehicleRequestInfo == null) throw new ArgumentNullException(nameof(vinVehicleRequestInfo));

            // Uses the same XML-post path as the plate request, under the "vincoderequest" action.
            return await vehicleRequestAction<VINReply>(vinVehicleRequestInfo, "vincoderequest").ConfigureAwait(false);
        }

        public async Task<VisSupportedCountriesReply> RequestVisSupportedCountries(string licenseCode, QUALARALocale language)
        {
            // Blank codes are rejected first. Then a number cast to QUALARALocale that matches no
            // member is rejected with that number in the exception.
            ArgumentException.ThrowIfNullOrWhiteSpace(licenseCode);
            if (!Enum.IsDefined(language))
            {
                throw new InvalidEnumArgumentException(nameof(language), Convert.ToInt32(language), typeof(QUALARALocale));
            }
            return await this.VisSupportedCountriesRequestAction(licenseCode, language);
        }
    }
}
