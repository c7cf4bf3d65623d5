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
        /// App links: in the RDW demo edition, a startview link opens the licence plate page; a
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

        /// <summary>
        /// In each of the nine demo editions (plate and VIN entries switched on), the main menu has
        /// the licence plate tile exactly when a plate link opens the plate page, and the VIN tile
        /// exactly when a VIN link opens the VIN page.
        /// </summary>
        [Fact]
        public void EachEditionsTilesAgreeWithTheLinksItAccepts()
        {
            var mismatches = new System.Collections.Generic.List<string>();
            for (int edition = 1; edition <= 9; edition++)
            {
                var device = HostProcess.Device(_servers.Address, prefs: new Newtonsoft.Json.Linq.JObject { ["lp_enabled"] = true, ["vin_enabled"] = true });
                var run = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, edition.ToString(), "tap OK",
                    "link fennozo.qualara://startview?page=numberplate", "link fennozo.qualara://startview?page=vincode");
                var menu = DemoPhone.Screen(run, "tap OK");
                foreach (var (tile, page) in new[] { (ResourceMobile.MENU_ITEM_LICENSE_SELECTION, "numberplate"), (ResourceMobile.MENU_ITEM_VINCODE_SELECTION, "vincode") })
                {
                    bool shown = menu.Contains(". " + tile + "\n"), opened = DemoPhone.Screen(run, "link fennozo.qualara://startview?page=" + page).Contains("== < " + tile + " ==");
                    if (shown != opened)
                        mismatches.Add($"edition {edition}: {tile} tile {shown}, link {opened}");
                }
            }
            Assert.Empty(mismatches);
        }
    }
}
