/*
 * Stores DBRegion.NONE as the region preference, then restores the settings with a Dutch culture
 * and expects the stored NONE to give way to the EU region.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Models;
using Xamarin.Essentials;
using Xunit;

namespace QUALARA.Tests.App
{
    [Collection("DeviceFolder")]
    public class SystemSettingsTests
    {
        public SystemSettingsTests() => FreshDevice.Start();

        [Fact]
        public void StoredRegionNoneIsReplacedByTheRegionOfTheCulture()
        {
            Preferences.Set("db_region", (int)DBRegion.NONE);

            SystemSettings.Instance.RestoreAppSettings("nl", "NL");

            Assert.Equal(DBRegion.DB_REGION_EU, SystemSettings.Instance.QUALARA_Region);
        }
    }
}
