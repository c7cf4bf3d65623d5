using System.IO;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("Servers")]
    public class AppLinkTests
    {
        private readonly ServersFixture _servers;

        public AppLinkTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// J16: in the RDW demo edition, a startview link opens the licence plate page; a
        /// subscription link asking to activate a code is sent to the licence server, which refuses
        /// it (1104, unknown licence code), and the app keeps its demo licence.
        /// </summary>
        [Fact]
        public void StartViewLinkOpensPageAndActivationLinkIsRefused()
        {
            var device = HostProcess.Device(_servers.Address);
            var licence = Path.Combine(device, "data", "com.fennozo.qualara", "files", "qualara.xml");

            var shown = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "5", "tap OK",
                "link fennozo.qualara://startview?page=numberplate");
            DemoPhone.Run(device, "link fennozo.qualara://subscription?action=activate&license_code=12345621");

            Assert.Contains("== < " + ResourceMobile.MENU_ITEM_LICENSE_SELECTION + " ==", shown);
            Assert.Contains("ActivateOnline generated an error: 1104", File.ReadAllText(Path.Combine(device, "data", "com.fennozo.qualara", "files", "Log.txt")));
            Assert.Contains("<AppMode>APPMODE_QUALARA_DEMO</AppMode>", File.ReadAllText(licence));
            Assert.Contains("<LicenseCode>99999954</LicenseCode>", File.ReadAllText(licence));
        }
    }
}
