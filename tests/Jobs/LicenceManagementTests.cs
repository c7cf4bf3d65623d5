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
        /// Licence management: the demo edition is chosen on My Qualara; back on My Qualara the demo device is offered
        /// the app modes and the licence agreement, but no renew or reset (those belong to a licence's
        /// subscription info), and the app stays in its demo edition.
        /// </summary>
        [Fact]
        public void DemoEditionOffersTheLicenceAgreementAndNoRenewOrReset()
        {
            var device = HostProcess.Device(_servers.Address);

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "2", "tap OK", "tap options.png",
                "tap My Qualara", "back", "back");

            var myQualara = DemoPhone.Screen(shown, "tap My Qualara");
            Assert.Contains("[" + ResourceMobile.LICENSE_AGREEMENT + "]", myQualara);
            Assert.DoesNotContain("[RENEW]", myQualara);
            Assert.DoesNotContain("[RESET]", myQualara);
            Assert.EndsWith("== Qualara - " + ResourceMobile.DEMO_CAMEL_CASE + " ==", shown.Substring(0, shown.LastIndexOf("\ntoolbar")).TrimEnd());
        }
    }
}
