/*
 * Wraps a single ConfigServiceApi, built from the base address, API version, optional
 * authentication and proxy, and exposes it as IPredefinedQUALARAConfigApi through
 * PredefinedQUALARAConfig.
 */
using QUALARA.Mobile.App.Apis.ConfigService.Api;
using QUALARA.Mobile.App.Apis.ConfigService.Http;
using System.Net;

namespace QUALARA.Mobile.App.Apis.ConfigService
{
    public class ConfigServiceClient
    {
        private readonly ConfigServiceApi _api;
        public IPredefinedQUALARAConfigApi PredefinedQUALARAConfig => _api;

        public ConfigServiceClient(string baseAddress, string apiVersion = "v1", IUserAuthentication userAuthentication = null, IWebProxy webproxy = null)
        {
            _api = new ConfigServiceApi(baseAddress, apiVersion, userAuthentication, webproxy);
        }
    }
}
