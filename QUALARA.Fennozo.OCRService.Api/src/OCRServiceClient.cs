/*
 * Public entry point: one OCRServiceApi serves as both Numberplate and Vin, so both share base
 * address, version, credentials and proxy.
 */
using QUALARA.Fennozo.OCRService.Api.Api;
using QUALARA.Fennozo.OCRService.Api.Http;

namespace QUALARA.Fennozo.OCRService.Api
{
    public class OCRServiceClient
    {
        private readonly OCRServiceApi _api;
        public INumberplateApi Numberplate => _api;
        public IVinApi Vin => _api;
        /// <summary>
        /// Keep the trailing slash on baseAddress: otherwise relative paths such as
        /// Numberplate/RecogniseBytes replace its last segment.
        /// </summary>
        public OCRServiceClient(string baseAddress = "http://www.ocr-vendor.example/UpdateService/api/",
                                string apiVersion = "v1",
                                IUserAuthentication userAuthentication = null,
                                System.Net.IWebProxy proxy = null)
        {
            _api = new OCRServiceApi(baseAddress, apiVersion, userAuthentication, proxy);
        }
    }
}
