using QUALARA.Fennozo.Resources.Mobile;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    [Collection("DeviceFolder")]
    public class FavouritesTests
    {
        /// <summary>
        /// Favourites: the sheet's favourites menu adds the vehicle once (a second add keeps one), the main
        /// menu then offers the list, a row opens the sheet again, and deleting the checked row empties
        /// the list and takes the tile away.
        /// </summary>
        [Fact]
        public void VehicleIsAddedOnceListedOpenedAndRemoved()
        {
            var add = "tap " + ResourceMobile.CRSVEHICLE_FAVOURITES_ADD_TO_LIST;
            var run = DemoPhone.Run(DemoPhone.NewDevice(), "tap " + ResourceMobile.MENU_ITEM_CARS_VANS, "tap Volkswagen", "tap Golf", "tap Petrol",
                add, add, add, add, "tap Home", "tap " + ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES, "1", "back", "type 1 on", "tap " + ResourceMobile.DELETE);

            Assert.Contains(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES, DemoPhone.Screen(run, "tap Home"));
            var list = DemoPhone.Screen(run, "tap " + ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES);
            Assert.Contains("== < " + string.Format(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES_COUNT, 1) + " ==", list);
            Assert.Contains("1. [1: check] off | Volkswagen - Golf - VIII - Petrol - Hatchback", list);
            Assert.DoesNotContain("2. ", list);
            Assert.Contains("<title>Volkswagen - Golf - VIII - Petrol - Hatchback", DemoPhone.WebPage(DemoPhone.Screen(run, "1")));
            var after = DemoPhone.Screen(run, "tap " + ResourceMobile.DELETE);
            Assert.Contains(ResourceMobile.MENU_ITEM_CARS_VANS, after);
            Assert.DoesNotContain(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES, after);
        }
    }
}
