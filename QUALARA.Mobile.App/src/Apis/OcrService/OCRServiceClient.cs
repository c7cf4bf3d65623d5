/*
 * Builds one OCRServiceApi from the address, version, credentials and optional proxy, and exposes
 * that same instance through both the Numberplate and Vin properties.
 */
using QUALARA.Mobile.App.Apis.OcrService.Api;
using QUALARA.Mobile.App.Apis.OcrService.Http;
using System.Net;

namespace QUALARA.Mobile.App.Apis.OcrService
{
    public class OCRServiceClient
    {
        private OCRServiceApi _api ;

        public INumberplateApi Numberplate => _api;
        public IVinApi Vin => _api;

        public OCRServiceClient(string baseAddress,
            IUserAuthentication userAuthentication,
            string apiVersion = "v1",
            IWebProxy? proxy = null)
        {
            // The arguments are passed in a different order from the constructor's parameters,
            // with the version moved ahead of the credentials.
            _api = new OCRServiceApi(baseAddress, apiVersion, userAuthentication, proxy);
        }
    }
}
