using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("Servers")]
    public class LicenceManagementTests
    {
        private readonly ServersFixture _servers;

        public LicenceManagementTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// J12: the demo edition is chosen on My Qualara; renew and reset go to the licence server,
        /// which refuses: the app shows its own refusal alerts and stays in its demo edition.
        /// </summary>
        [Fact]
        public void DemoEditionThenRenewAndResetAreRefusedByTheLicenceServer()
        {
            var device = HostProcess.Device(_servers.Address);

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "2", "tap OK", "tap options.png",
                "tap My Qualara", "tap RENEW", "tap OK", "tap RESET", "tap " + ResourceMobile.TRY_AGAIN, "back", "back");

            Assert.Contains(ResourceMobile.STORE_MESSAGE_PROBLEM_REFRESH, shown);
            Assert.Contains(ResourceMobile.SIGN_OFF_ERROR, shown);
            Assert.EndsWith("== Qualara - " + ResourceMobile.DEMO_CAMEL_CASE + " ==", shown.Substring(0, shown.LastIndexOf("\ntoolbar")).TrimEnd());
        }
    }
}
