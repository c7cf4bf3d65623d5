/*
 * Checks mobile translations for a German culture and vehicle category names: a known key falls
 * back to the neutral text, an unknown key gives null, and an unmapped vehicle type gets a default
 * category text.
 */
using System.Globalization;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources;
using QUALARA.Fennozo.Resources.Mobile;
using Xunit;

namespace QUALARA.Tests.Resources
{
    public class ResourceMobileTests
    {
        [Fact]
        public void TranslationFallsBackToNeutralTextAndGivesNullForUnknownKey()
        {
            var translation = new FennozoApplicationCultureInfo(new CultureInfo("de-DE"), ResourceTypes.Mobile);

            // The de-DE lookup returns the neutral "Save", so a culture without its own text must
            // fall back rather than fail.
            Assert.Equal("Save", translation.GetTranslation("SAVE"));
            Assert.Null(translation.GetTranslation("NO_SUCH_KEY"));
        }

        [Fact]
        public void SearchVehicleCategoryComesFromWindowsResources()
        {
            Assert.Equal("Trucks", new SearchVehicle { VehicleType = 2 }.CategoryName);
            // Type 10 has no category, so the default text comes back instead of null or an
            // exception.
            Assert.Equal("Unknown vehicle type", new SearchVehicle { VehicleType = 10 }.CategoryName);
        }
    }
}
