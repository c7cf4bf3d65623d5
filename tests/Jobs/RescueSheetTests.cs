using System;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("DeviceFolder")]
    public class RescueSheetTests : IClassFixture<ServersFixture>
    {
        private readonly ServersFixture _servers;

        public RescueSheetTests(ServersFixture servers) => _servers = servers;

        /// <summary>
        /// Rescue sheet: the chosen vehicle's sheet (its .mpf from the demo package, drawn by 020) is an SVG in
        /// the web view; sharing passes that SVG as a file; the knowledge base (014, through the
        /// gateway set in the preferences: the replacement servers) lists the vehicle's documents and
        /// one opens in the document web page.
        /// </summary>
        [Fact]
        public void SheetIsAnSvgThatIsSharedAndItsKnowledgeBaseDocumentOpens()
        {
            var device = DemoPhone.NewDevice(("kb_enabled", true), ("use_gateway", true));
            var server = new Uri(_servers.Address);
            Xamarin.Essentials.Preferences.Set("gateway_base_address", "http://" + server.Host);
            Xamarin.Essentials.Preferences.Set("gateway_port", server.Port);

            // The ID.3's documents first; back by the breadcrumb to the Golf, whose own documents are listed.
            var run = DemoPhone.Run(device, "tap " + ResourceMobile.MENU_ITEM_CARS_VANS, "tap Volkswagen", "tap ID.3", "tap Knowledge base", "back",
                "tap Volkswagen", "tap Volkswagen", "tap Golf", "tap Petrol", "tap Share", "tap Knowledge base", "tap Propulsion");

            var svg = DemoPhone.WebPage(DemoPhone.Screen(run, "tap Petrol"));
            Assert.StartsWith("<svg", svg);
            Assert.Contains("<title>Volkswagen - Golf - VIII - Petrol - Hatchback", svg);
            Assert.EndsWith("</svg>", svg.Trim());

            var shared = Regex.Match(File.ReadAllText(Path.Combine(device, "shared.txt")), @"Uri: (\S+)").Groups[1].Value;
            Assert.Equal(svg, File.ReadAllText(new Uri(shared).LocalPath));

            var documents = DemoPhone.Screen(run, "tap Knowledge base");
            Assert.Contains("1. Exterior", documents);
            Assert.Contains("2. Propulsion", documents);
            var document = DemoPhone.Screen(run, "tap Propulsion");
            Assert.Contains("== < Propulsion ==", document);
            Assert.Contains($"(https://drive.google.com/viewerng/viewer?embedded=true&url={_servers.Address}/qualara-documents/kb/1001/hv_disconnect.pdf)", document);
        }

        /// <summary>
        /// In the RDW edition, the Actros by its plate (registration data) and then from the Trucks tile (none) shares its
        /// graphic file: the second sheet is drawn again, without the plate, and has the menu buttons' captions.
        /// </summary>
        [Fact]
        public void SheetIsDrawnAgainForTheSameGraphicWithoutRegistrationData()
        {
            var server = new Uri(_servers.Address);
            var device = HostProcess.Device(_servers.Address, new JObject { ["locale"] = "nl_NL" },
                new JObject { ["use_gateway"] = true, ["gateway_base_address"] = "http://" + server.Host, ["gateway_port"] = server.Port });

            var run = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "5", "tap OK",
                "tap " + ResourceMobile.MENU_ITEM_LICENSE_SELECTION, "type 5 TR-42-MB", "1", "tap Home", "tap " + ResourceMobile.MENU_ITEM_TRUCKS);

            var byPlate = DemoPhone.WebPage(DemoPhone.Screen(run, "1"));
            var fromTile = DemoPhone.WebPage(DemoPhone.Screen(run, "tap " + ResourceMobile.MENU_ITEM_TRUCKS));
            Assert.Contains("TR-42-MB", byPlate);
            Assert.NotEqual(byPlate, fromTile);
            Assert.Contains("<title>Mercedes-Benz - Actros", fromTile);
            Assert.DoesNotContain("TR-42-MB", fromTile);
            Assert.Contains("initSVGvars('Show roof','Hide roof','Show side','Hide side'", fromTile);
        }
    }
}
