/*
 * Runs the app's data load, QUALARAFunctions.LoadData, against fresh storage and checks the files,
 * settings and database it leaves. The field initializer calls FreshDevice.Start for each test,
 * because xUnit makes a new class instance per test, so every test starts with an empty device
 * folder. The first test follows a first start into demo mode, then checks that the main menu's
 * tiles match the vehicle counts. The second test runs LoadData twice, damaging the installed
 * package and database between the runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using Xunit;

namespace QUALARA.Tests.App
{
    /// <summary>
    /// The app's start (QUALARAFunctions.LoadData) on a fresh stand-in phone.
    /// </summary>
    [Collection("DeviceFolder")]
    public class LoadDataTests
    {
        /// <summary>
        /// Start also points QUALARA_DEVICE_DIR at the new folder, so every path the app derives
        /// lands inside it; the assertion on DBPath relies on that.
        /// </summary>
        private readonly string device = FreshDevice.Start();

        [Fact(Timeout = 60000)]
        public async Task LoadData_FreshDeviceInDemoMode_UnpacksDemoDatabaseAndMenuCountsItsVehicles()
        {
            int error = await QUALARAFunctions.LoadData(new Progress<ProgressStatus>());

            Assert.Equal(0, error);
            Assert.True(QUALARAFunctions.RequireActivation);
            Assert.Equal(CRSDBStatus.DB_DEMO, QUALARAFunctions.DBStatus);
            // The demo database sits in the app's data folder, under the device folder checked on
            // the next line, not in the working directory.
            Assert.Equal(Path.Combine(QUALARAFunctions.DataPath, "qualara_demo.sqlite"), QUALARAFunctions.DBPath);
            Assert.StartsWith(device, QUALARAFunctions.DBPath);
            Assert.True(File.Exists(QUALARAFunctions.DBPath));
            // FreshDevice writes the nl_NL locale and restores settings with "nl", "NL"; the Dutch
            // culture is what selects the EU region.
            Assert.Equal(DBRegion.DB_REGION_EU, SystemSettings.Instance.QUALARA_Region);

            // The main menu's tiles come from these counts: one tile per vehicle type present.
            var db = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            db.Initialise(QUALARAFunctions.DBPath);
            // The counts add up: 4 cars + 1 truck + 1 bus = 6, the total asserted below, so the
            // demo data holds no other EU vehicle type. That is why no special-vehicles tile is
            // expected.
            Assert.Equal(4, await db.CountVehicles(VehicleType.VEHICLE_TYPE_CAR, DBRegion.DB_REGION_EU));
            Assert.Equal(1, await db.CountVehicles(VehicleType.VEHICLE_TYPE_TRUCK, DBRegion.DB_REGION_EU));
            Assert.Equal(1, await db.CountVehicles(VehicleType.VEHICLE_TYPE_BUS, DBRegion.DB_REGION_EU));
            Assert.Equal(6, await db.CountAllVehiclesAsync(DBRegion.DB_REGION_EU));

            // On a fresh device there may be no subscription info, and the product then falls back
            // to QUALARA_PRODUCTID_UKNOWN.
            var menu = await new QUALARAMainMenu().GetMainMenuItems(QUALARAFunctions.QualaraActivation.SubscriptionInfo?.Product ?? QUALARAProduct.QUALARA_PRODUCTID_UKNOWN, SystemSettings.Instance.QUALARA_Region);
            var ids = menu.Select(m => m.MenuID).ToList();
            Assert.Contains(MainMenuItemID.MAINMENU_ITEM_ID_CARS_VANS, ids);
            Assert.Contains(MainMenuItemID.MAINMENU_ITEM_ID_TRUCKS, ids);
            Assert.Contains(MainMenuItemID.MAINMENU_ITEM_ID_BUSES, ids);
            Assert.DoesNotContain(MainMenuItemID.MAINMENU_ITEM_ID_SPECIAL_VEHICLES, ids);
        }

        [Fact(Timeout = 60000)]
        public async Task LoadData_InstalledDemoPackageOfOtherSize_IsReplacedByTheBundledOne()
        {
            Assert.Equal(0, await QUALARAFunctions.LoadData(new Progress<ProgressStatus>()));
            // The first LoadData has installed the bundled demo package; its size is taken as the
            // reference for the second run.
            var obb = Path.Combine(QUALARAFunctions.DataPath, "demo.obb");
            long bundled = new FileInfo(obb).Length;
            // Replacing the package with a 16-character text gives it another size, and the
            // database is overwritten with text that is not SQLite.
            File.WriteAllText(obb, "an older package");
            File.WriteAllText(QUALARAFunctions.DBPath, "not a database");

            Assert.Equal(0, await QUALARAFunctions.LoadData(new Progress<ProgressStatus>()));

            // The package is back at the bundled size, so the second run replaced it rather than
            // keeping the installed one.
            Assert.Equal(bundled, new FileInfo(obb).Length);
            var db = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            // Within this one process the first run's pooled connection still holds the replaced file.
            SQLite.SQLiteAsyncConnection.ResetPool();
            db.Initialise(QUALARAFunctions.DBPath);
            // Six vehicles shows that the database was also rebuilt from the package, not just the
            // package file copied.
            Assert.Equal(6, await db.CountAllVehiclesAsync(DBRegion.DB_REGION_EU));
        }
    }
}
