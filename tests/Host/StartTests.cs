using System;
using System.IO;
using Host;
using QUALARA.Fennozo.Resources.Mobile;
using Xunit;

namespace QUALARA.Tests.Host
{
    [Collection("DeviceFolder")]
    public class StartTests
    {
        /// <summary>
        /// J0: the phone starts MainActivity on an empty device folder (en-US, so the USA region);
        /// the app asks for activation (sign-in landing page), Continue demo → Standard edition → OK
        /// unpacks the demo package and the main menu shows a tile for each vehicle type the demo
        /// database counts in the region (cars, trucks, buses) and none for the others; the toolbar
        /// item opens the management page and back returns.
        /// </summary>
        [Fact]
        public void MainActivityOnFreshDeviceAsksActivationThenShowsMainMenuWithDemoCounts()
        {
            var dir = Path.Combine(Path.GetTempPath(), "qualara-start-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("QUALARA_DEVICE_DIR", dir);
            var phone = new Phone(TextWriter.Null, dir);
            phone.Start();
            Assert.Contains(ResourceMobile.CONTINUE_DEMO, phone.Shown);

            phone.Run("tap " + ResourceMobile.CONTINUE_DEMO);
            phone.Run("2");
            phone.Run("tap OK");

            var menu = phone.Shown;
            Assert.Contains(ResourceMobile.MENU_ITEM_CARS_VANS, menu);
            Assert.Contains(ResourceMobile.MENU_ITEM_TRUCKS, menu);
            Assert.Contains(ResourceMobile.MENU_ITEM_BUSES, menu);
            Assert.DoesNotContain(ResourceMobile.MENU_ITEM_MOTORS, menu);
            Assert.Contains("DB: 2401-Demo-USA", menu);
            Assert.Single(Directory.GetFiles(dir, "qualara_demo.sqlite", SearchOption.AllDirectories));

            phone.Run("tap options.png");
            Assert.Contains(ResourceMobile.PAGE_TITLE_CRSMANAGEMENT, phone.Shown);
            phone.Run("back");
            Assert.Equal(menu, phone.Shown);
        }
    }
}
