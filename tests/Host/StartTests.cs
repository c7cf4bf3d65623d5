using System.IO;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Tests.Jobs;
using Xunit;

namespace QUALARA.Tests.Host
{
    [Collection("DeviceFolder")]
    public class StartTests
    {
        /// <summary>
        /// Start: the phone starts MainActivity on a device folder holding only the settings that point
        /// the addresses the app checks first at this machine (en-US, so the USA region);
        /// the app asks for activation (sign-in landing page), Continue demo → Standard edition → OK
        /// unpacks the demo package and the main menu shows a tile for each vehicle type the demo
        /// database counts in the region (cars, trucks, buses) and none for the others; the toolbar
        /// item opens the management page and back returns.
        /// </summary>
        [Fact]
        public void MainActivityOnFreshDeviceAsksActivationThenShowsMainMenuWithDemoCounts()
        {
            var dir = HostProcess.Device("http://127.0.0.1:9");
            var screens = DemoPhone.Run(dir, "show", "tap " + ResourceMobile.CONTINUE_DEMO, "2", "tap OK", "show",
                "tap options.png", "show", "back", "show").Split("\n> ");
            Assert.Contains(ResourceMobile.CONTINUE_DEMO, screens[0]);

            var menu = screens[5];
            Assert.Contains(ResourceMobile.MENU_ITEM_CARS_VANS, menu);
            Assert.Contains(ResourceMobile.MENU_ITEM_TRUCKS, menu);
            Assert.Contains(ResourceMobile.MENU_ITEM_BUSES, menu);
            Assert.DoesNotContain(ResourceMobile.MENU_ITEM_MOTORS, menu);
            Assert.Contains("DB: 2401-Demo-USA", menu);
            Assert.Single(Directory.GetFiles(dir, "qualara_demo.sqlite", SearchOption.AllDirectories));

            Assert.Contains(ResourceMobile.PAGE_TITLE_CRSMANAGEMENT, screens[7]);
            Assert.Equal(menu, screens[9]);
        }
    }
}
