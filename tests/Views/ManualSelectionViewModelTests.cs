/*
 * Walks the manual vehicle selection screen from make to model year on a fresh SQLite database
 * built from the demo SQL, with an EU region and English locale set. Choose waits until the view
 * model is idle at the expected level, then selects the one list item with the given text. The
 * test checks which record and graphic end up on the shared vehicle, that navigation opens the
 * rescue sheet page, and that a breadcrumb returns to the make list.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Mobile.App.Views;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Views
{
    /// <summary>
    /// Tests in this collection never run in parallel with each other, which matters because they
    /// set process-wide state: the device folder variable, static database paths and the settings
    /// singleton.
    /// </summary>
    [Collection("DeviceFolder")]
    public class ManualSelectionViewModelTests
    {
        public ManualSelectionViewModelTests()
        {
            // Must run before anything else here, since it sets up Forms, the device folder and
            // the service locator the view model depends on.
            ViewsFixture.Init();

            // The demo data's SQL (stubs/DataGen/vehicles.sql) as the device's vehicle database.
            var root = RepositoryRoot();
            // A new GUID name per instance, so test runs never share a database file.
            var db = Path.Combine(Path.GetTempPath(), "qualara-manual-" + Guid.NewGuid().ToString("N") + ".sqlite");
            DataGen.SqlBuild.Build(db, Path.Combine(root, "stubs", "DataGen", "vehicles.sql"));
            // These statics are read by the app when it opens the vehicle database, so they must
            // be set before the view model loads data.
            QUALARAFunctions.DBPath = db;
            QUALARAFunctions.DBVersion = "15-Jan-2024-01";

            SystemSettings.Instance.QUALARA_Region = DBRegion.DB_REGION_EU;
            SystemSettings.Instance.QUALARA_Language = QUALARALocale.LOCALE_ENU;
            SystemSettings.Instance.QuickSelect = false;
            SystemSettings.Instance.WorstCase = false;
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time; the loop climbs parent
        /// folders until one holds QUALARA.sln.
        /// </summary>
        private static string RepositoryRoot([CallerFilePath] string file = "")
        {
            var root = Path.GetDirectoryName(file);
            while (!File.Exists(Path.Combine(root, "QUALARA.sln")))
                root = Path.GetDirectoryName(root);
            return root;
        }

        private static async Task Choose(ManualSelectionViewModel vm, SelectionLevel level, string description)
        {
            // Waiting for the right level and IsBusy false keeps the list from being read while it
            // is still loading.
            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level == level, $"level {level}");
            // SingleOrDefault throws if two items share the text, and gives null if none has it;
            // the assert message then lists what was offered.
            var item = vm.FilteredVehicleList.SingleOrDefault(i => i.ItemDescription == description);
            Assert.True(item != null, $"{level}: no '{description}' in " + string.Join(", ", vm.FilteredVehicleList.Select(i => i.ItemDescription)));
            // Setting the selected item moves the view model on to the next level.
            vm.SelectedListViewItem = item;
        }

        [Fact]
        public async Task WalksFromVehicleTypeToTheVehicleAndOpensItsRescueSheet()
        {
            // The vehicle is a shared singleton, so its earlier choices are cleared first.
            QUALARAVehicle.Instance.ResetQUALARAVehicle();
            QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_CAR;
            var vm = ViewModelLocator.ManualSelection;
            // Appearing starts loading the makes for the chosen vehicle type.
            vm.AppearingCommand.Execute(null);

            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level == SelectionLevel.SELECTIONLEVEL_MAKE && vm.FilteredVehicleList.Count > 0, "makes");
            // Only the makes with cars in the region, by name; the truck and bus make is not offered.
            Assert.Equal(new[] { "Toyota", "Volkswagen" }, vm.FilteredVehicleList.Select(i => i.ItemDescription));

            await Choose(vm, SelectionLevel.SELECTIONLEVEL_MAKE, "Volkswagen");
            await ViewsFixture.Until(() => vm.Level == SelectionLevel.SELECTIONLEVEL_MODEL && !vm.IsBusy, "models");
            // "gol" keeps "Golf", so the filter matches case-insensitively on part of the text.
            vm.SearchFilter = "gol";
            Assert.Equal(new[] { "Golf" }, vm.FilteredVehicleList.Select(i => i.ItemDescription));
            await Choose(vm, SelectionLevel.SELECTIONLEVEL_MODEL, "Golf");
            await Choose(vm, SelectionLevel.SELECTIONLEVEL_MODEL_INFO, "VIII");
            await Choose(vm, SelectionLevel.SELECTIONLEVEL_EXTRA_MODEL_INFO, "Petrol");
            await Choose(vm, SelectionLevel.SELECTIONLEVEL_BODY_STYLE, "Hatchback");
            // Each of these levels offers exactly one item in the demo data, so Single is used.
            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level > SelectionLevel.SELECTIONLEVEL_BODY_STYLE, "body style info");
            vm.SelectedListViewItem = vm.FilteredVehicleList.Single();
            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level > SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO, "rooftop");
            // The rooftop level may be skipped, so it is answered only when the view model stops
            // there.
            if (vm.Level == SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE)
                vm.SelectedListViewItem = vm.FilteredVehicleList.Single();
            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level == SelectionLevel.SELECTIONLEVEL_MODEL_YEAR, "model years");
            vm.SelectedListViewItem = vm.FilteredVehicleList.Single();

            var navigation = Application.Current.MainPage.Navigation;
            await ViewsFixture.Until(() => navigation.NavigationStack.LastOrDefault() is VehicleGraphicPage, "rescue sheet page");
            // Picking the model year fills the vehicle with record 1001 and its graphic file, then
            // opens the rescue sheet.
            Assert.Equal(1001u, QUALARAVehicle.Instance.VehicleModelYear.ModelRecID);
            Assert.Equal("100001", QUALARAVehicle.Instance.VehicleGraphic.VehicleGraphicVehicleFileNr);
            Assert.Equal("Volkswagen - Golf", string.Join(" - ", vm.BreadCrumbs.Take(2).Select(c => c.Text)));

            // A crumb leads back: choosing the make crumb lists the makes again and drops the choices after it.
            vm.BreadCrumbCommand.Execute(SelectionLevel.SELECTIONLEVEL_MAKE.ToString());
            await ViewsFixture.Until(() => !vm.IsBusy && vm.Level == SelectionLevel.SELECTIONLEVEL_MAKE, "back to makes");
            Assert.Empty(vm.BreadCrumbs);
            Assert.Null(QUALARAVehicle.Instance.VehicleModel);
            Assert.Equal(2, vm.FilteredVehicleList.Count);
        }
    }
}
