/*
 * Exposes a single VehicleRegistrationApi through five properties, each typed as a different
 * interface, so callers reach each service area separately while every property shares the same
 * HTTP client.
 */
using QUALARA.Mobile.App.Apis.VRS.Api;
using QUALARA.Mobile.App.Apis.VRS.Http;

namespace QUALARA.Mobile.App.Apis.VRS
{
    public class FennozoVRSClient
    {
        /// <summary>
        /// Assigned only in the constructor; every property returns this same instance.
        /// </summary>
        private VehicleRegistrationApi _api;

        public ILicensePlateApi LicensePlate
        {
            get { return _api; }
        }

        public IVisSupportedCountriesApi VisSupportedCountries
        {
            get { return _api; }
        }

        public IVINApi VIN
        {
            get { return _api; }
        }

        public IDispatchCentreApi DispatchCentre
        {
            get { return _api; }
        }

        public IRegistrationDataApi RegistrationData
        {
            get { return _api; }
        }

        /// <summary>
        /// Internal, so clients are created through FennozoVRSClientBuilder.
        /// </summary>
        internal FennozoVRSClient(IHttpClient httpClient)
        {
            _api = new VehicleRegistrationApi(httpClient);
        }
    }
}
