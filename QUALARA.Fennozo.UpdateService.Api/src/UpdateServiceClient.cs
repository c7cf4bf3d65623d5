/*
 * Public entry point. The constructor builds the internal API object and its HTTP client once, and
 * QualaraUpdate exposes that object only through ICRSUpdateConfig.
 */
using QUALARA.Fennozo.UpdateService.Api.Api;
using QUALARA.Fennozo.UpdateService.Api.Http;

namespace QUALARA.Fennozo.UpdateService.Api
{
    public class UpdateServiceClient
    {
        private UpdateServiceApi _api;

        public ICRSUpdateConfig QualaraUpdate
        {
            get { return _api; }
        }

        public UpdateServiceClient(string baseAddress, string apiVersion = "v1", IUserAuthentication userAuthentication = null, System.Net.IWebProxy proxy = null)
        {
            _api = new UpdateServiceApi(baseAddress, apiVersion, userAuthentication, proxy);
        }
    }
}
