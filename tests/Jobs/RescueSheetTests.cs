using System;
using System.IO;
using System.Text.RegularExpressions;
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
        /// J9: the chosen vehicle's sheet (its .mpf from the demo package, drawn by 020) is an SVG in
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

            var run = DemoPhone.Run(device, "tap " + ResourceMobile.MENU_ITEM_CARS_VANS, "tap Volkswagen", "tap Golf", "tap Petrol",
                "tap Share", "tap Knowledge base", "tap Propulsion");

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
            Assert.Contains($"({_servers.Address}/qualara-documents/kb/1001/hv_disconnect.pdf)", document);
        }
    }
}
