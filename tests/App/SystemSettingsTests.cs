using System.IO;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Models;
using Xamarin.Essentials;
using Xunit;

namespace QUALARA.Tests.App
{
    [Collection("DeviceFolder")]
    public class SystemSettingsTests
    {
        private readonly string device = FreshDevice.Start();

        [Fact]
        public void SavedSettingsAreRestoredFromThePreferencesFileOfTheDevice()
        {
            var settings = SystemSettings.Instance;
            settings.RestoreAppSettings("nl", "NL");
            settings.QUALARA_Region = DBRegion.DB_REGION_UK;
            settings.WorstCase = true;
            settings.ConfigBaseAddress = "http://127.0.0.1:5099";
            settings.SaveSystemSettings();

            settings.QUALARA_Region = DBRegion.DB_REGION_EU;
            settings.WorstCase = false;
            settings.ConfigBaseAddress = "changed";
            settings.RestoreAppSettings("nl", "NL");

            Assert.Equal(DBRegion.DB_REGION_UK, settings.QUALARA_Region);
            Assert.True(settings.WorstCase);
            Assert.Equal("http://127.0.0.1:5099", settings.ConfigBaseAddress);
            Assert.Contains("http://127.0.0.1:5099", File.ReadAllText(Directory.GetFiles(Path.Combine(device, "shared_prefs"))[0]));
        }

        [Fact]
        public void StoredRegionNoneIsReplacedByTheRegionOfTheCulture()
        {
            Preferences.Set("db_region", (int)DBRegion.NONE);

            SystemSettings.Instance.RestoreAppSettings("nl", "NL");

            Assert.Equal(DBRegion.DB_REGION_EU, SystemSettings.Instance.QUALARA_Region);
        }
    }
}
