/*
 * Public entry point that builds one UpdateServiceApi from the address, version, optional
 * credentials and proxy, and exposes it only through the ICRSUpdateConfig interface.
 */
using QUALARA.Mobile.App.Apis.UpdateService.Api;
using QUALARA.Mobile.App.Apis.UpdateService.Http;
using System.Net;

namespace QUALARA.Mobile.App.Apis.UpdateService
{
    public class UpdateServiceClient
    {
        private UpdateServiceApi _api;

        public ICRSUpdateConfig QualaraUpdate => _api;

        public UpdateServiceClient(string baseAddress,
            string apiVersion = "v1",
            IUserAuthentication? userAuthentication = null,
            IWebProxy? proxy = null)
        {
            _api = new UpdateServiceApi(baseAddress, apiVersion, userAuthentication, proxy);
        }
    }
}
