using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("Servers")]
    public class StoreSignInTests
    {
        private readonly ServersFixture _servers;

        public StoreSignInTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// Store sign-in: on the landing page, Help opens the help page; Sign in sends the account to the
        /// app-store sign-in service, which refuses: the app says it found no account and stays on
        /// the sign-in page.
        /// </summary>
        [Fact]
        public void SignInIsRefusedByTheSignInServiceAndHelpOpens()
        {
            var device = HostProcess.Device(_servers.Address);

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.HELP, "back", "tap " + ResourceMobile.SIGN_IN,
                "type 1 someone@example.com", "type 2 secret", "tap " + ResourceMobile.SIGN_IN);

            Assert.Contains("== < " + ResourceMobile.HELP + " ==", shown);
            Assert.Contains(ResourceMobile.STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT, shown);
        }

        /// <summary>
        /// Behind the phone's proxy (the servers, which take proxied requests), the sign-in service's
        /// host is reached through the proxy as the reachability check is, and gives its answer.
        /// </summary>
        [Fact]
        public void SignInGoesThroughThePhonesProxy()
        {
            var proxy = new System.Uri(_servers.Address);
            var device = HostProcess.Device(_servers.Address,
                new JObject { ["systemProperties"] = new JObject { ["http.proxyHost"] = proxy.Host, ["http.proxyPort"] = proxy.Port.ToString() } },
                new JObject { ["subservice_base_address"] = "http://signin.invalid", ["app_configuration_address"] = "http://127.0.0.1:9/" });

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.SIGN_IN,
                "type 1 someone@example.com", "type 2 secret", "tap " + ResourceMobile.SIGN_IN);

            Assert.Contains(ResourceMobile.STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT, shown);
        }
    }
}
