/*
 * Drives plate, VIN and dispatch-centre lookups through the app's view models against the servers
 * fixture. Each test body runs through OnUiThread on a thread holding the Android main looper, so
 * posted work and awaits resume there. DemoEdition must come first: it loads the data, activates a
 * demo product and points the lookup and OCR addresses at the servers. Photograph drops a QR code
 * picture into the device's camera folder, which the next OCR call reads, and because results
 * arrive asynchronously each step waits with ViewsFixture.Until before asserting.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using QUALARA.Mobile.App.Droid;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Services.FennozoOcrApi;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Mobile.Dependency.Interfaces;
using QUALARA.Tests.Servers;
using QUALARA.Tests.Views;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using ZXing;

namespace QUALARA.Tests.Jobs
{
    /// <summary>
    /// Licence plate, VIN and dispatch-centre lookups through the app's view models against the
    /// replacement servers, on a stand-in phone in the code's own demo edition. Camera OCR is gated
    /// by the subscription's app mode, so it is tried from behind that check (OCRRequest).
    /// </summary>
    [Collection("DeviceFolder")]
    public class VrsJobsTests : IClassFixture<ServersFixture>
    {
        private readonly ServersFixture _servers;

        public VrsJobsTests(ServersFixture servers) => _servers = servers;

        /// <summary>Runs the test as the phone runs the app: on its UI thread, whose queue (BeginInvokeOnMainThread, awaits) is pumped.</summary>
        private static Task OnUiThread(Func<Task> body)
        {
            // The posted body completes this task, which is what the test awaits, so results and
            // exceptions cross back from the looper thread.
            var done = new TaskCompletionSource<bool>();
            var thread = new Thread(() =>
            {
                // Makes this new thread the main looper's thread, so Looper.MainLooper below
                // refers to it.
                Looper.PrepareMainLooper();
                // The body is queued and runs once Loop starts pumping.
                new Handler(Looper.MainLooper).Post(async () =>
                {
                    // Quit in finally ends Loop whether the body succeeded or threw, letting the
                    // thread finish.
                    try { await body(); done.SetResult(true); }
                    catch (Exception e) { done.SetException(e); }
                    finally { Looper.MainLooper.Quit(); }
                });
                // Blocks, running queued messages and continuations, until Quit is called.
                Looper.Loop();
            }) { IsBackground = true };
            // The thread is a background one, so a looper that never quits does not keep the test
            // process alive.
            thread.Start();
            return done.Task;
        }

        /// <summary>A fresh phone with the network on, pointed at the servers, in a demo edition (as ActivationViewModel makes it).</summary>
        private async Task DemoEdition(QUALARAProduct product)
        {
            ViewsFixture.Init();
            DependencyService.Register<ILocalStorage, LocalStorage>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IDeviceInfo, DeviceInfo>();
            // Connectivity and app configuration requests go to the servers; both addresses end
            // with a slash.
            Xamarin.Essentials.Preferences.Set("connectivity_check_address", _servers.Address + "/");
            Xamarin.Essentials.Preferences.Set("app_configuration_address", _servers.Address + "/");
            SystemSettings.Instance.RestoreAppSettings("nl", "NL");
            // Loading data, activating and then checking the data against the activation must each
            // return 0.
            Assert.Equal(0, await QUALARAFunctions.LoadData(new Progress<ProgressStatus>()));
            // The activation info carries the caller's product, DateTime.MaxValue and the OEM
            // build type; the product decides the edition the lookups run in.
            var demo = QUALARAFunctions.GenerateActivationInformation("99999954", product, DateTime.MaxValue, QUALARABuildType.QUALARA_BUILDTYPE_OEM, "");
            Assert.Equal(0, await QUALARAFunctions.QualaraActivation.Activate(demo));
            Assert.Equal(0, await QUALARAFunctions.CheckData(QUALARAFunctions.QualaraActivation));
            var services = DependencyService.Resolve<ILocator>();
            // The plate and VIN OCR services are registered on the app's locator, not on
            // DependencyService.
            services.Register<IVinOcrBusinessService, VinOcrBusinessService>();
            services.Register<INumberplateOcrBusinessService, NumberplateOcrBusinessService>();
            // What the preferences pages set.
            SystemSettings.Instance.VrsServiceBaseAddress = "http://127.0.0.1";
            SystemSettings.Instance.VrsServicePort = (ushort)new Uri(_servers.Address).Port;
            SystemSettings.Instance.OcrBaseAddress = _servers.Address + "/";
        }

        /// <summary>The camera's next picture: a QR code holding the text (the OCR stand-in reads it).</summary>
        private static void Photograph(string text)
        {
            // A 300 by 300 QR code of the text, as raw pixel bytes.
            var pixels = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = { Width = 300, Height = 300 } }.Write(text);
            // BGRA 8888 with premultiplied alpha, so the writer's four-byte pixels can be copied
            // straight in.
            using var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul));
            System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            // The device folder comes from QUALARA_DEVICE_DIR; if that variable is unset,
            // Path.Combine throws on the null.
            var camera = Path.Combine(System.Environment.GetEnvironmentVariable("QUALARA_DEVICE_DIR"), "camera");
            Directory.CreateDirectory(camera);
            // A hyphen-free GUID name keeps earlier pictures from being overwritten; the image is
            // saved as JPEG at quality 95.
            File.WriteAllBytes(Path.Combine(camera, Guid.NewGuid().ToString("N") + ".jpg"), bitmap.Encode(SKEncodedImageFormat.Jpeg, 95).ToArray());
        }

        private static LicensePlateSelectionViewModel Plates(QUALARACountry country)
        {
            var vm = new LicensePlateSelectionViewModel(DependencyService.Resolve<ILocator>().GetInstance<IPermissionWrapper>());
            vm.AppearingCommand.Execute(null);
            // Single throws unless exactly one listed country matches, so the appearing command
            // has to have filled LicensePlateCountries.
            vm.SelectedCountry = vm.LicensePlateCountries.Single(c => c.Country == country);
            return vm;
        }

        [Fact(Timeout = 120000)]
        public Task LicencePlateLookup_FindsVehicleShowsRegistrationDataAndNoResultText_OcrReadsPlate() => OnUiThread(async () =>
        {
            await DemoEdition(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS);
            var vm = Plates(QUALARACountry.CNTR_CHE);

            vm.LicensePlateNumber = "ZH123456";
            vm.SubmitCommand.Execute(null);
            // Waits until the request is no longer busy and at least one group has come back.
            await ViewsFixture.Until(() => !vm.IsBusy && vm.VehicleRegistrationList?.Count > 0, "plate results");
            // Exactly one group must come back, and its Id is the registration's id.
            var group = vm.VehicleRegistrationList.Single();
            Assert.Equal("CH-7001", group.Id);
            // The group must hold a single item, whose ItemObject is cast to QUALARAResult and
            // whose RecId is compared as a uint.
            Assert.Equal(1003u, ((QUALARAResult)group.Single().ItemObject).RecId);

            // Registration data is fetched by the group's Id into the shared RegisterData view
            // model, which is polled until the transmission is set.
            vm.GetRegDataCommand.Execute(group.Id);
            await ViewsFixture.Until(() => ViewModelLocator.RegisterData.Transmission == "Automatic", "registration data");
            Assert.Equal("2270", ViewModelLocator.RegisterData.TotalWeight);

            // A second view model, for the Netherlands, submits a plate that gets no match, and
            // the warning flag, not the list, signals the outcome.
            var unknown = Plates(QUALARACountry.CNTR_NLD);
            unknown.LicensePlateNumber = "ZZ-99-QQ";
            unknown.SubmitCommand.Execute(null);
            await ViewsFixture.Until(() => unknown.ShowWarning, "no-result warning");
            Assert.Equal(ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_LP_DATA, unknown.WarningMessage);

            // The OCR reads the picture just written, so Photograph has to run before the request.
            Photograph("TR-42-MB");
            var ocr = await OCRRequest.GetNumberplateFromOcr(QUALARACountry.CNTR_NLD);
            Assert.Equal("TR-42-MB", ocr.RegistrationMatch);
        });

        [Fact(Timeout = 120000)]
        public Task VinLookup_TypedVinListsItsVehicles_OcrReadsVin() => OnUiThread(async () =>
        {
            await DemoEdition(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL);
            var vm = new VINCodeSelectionViewModel(DependencyService.Resolve<ILocator>().GetInstance<IPermissionWrapper>());
            vm.AppearingCommand.Execute(null);
            vm.SelectedCountry = vm.VinCodeCountries.Single(c => c.Country == QUALARACountry.CNTR_NLD);

            vm.VinCode = "WVWZZZCDZLW000002";
            vm.SubmitCommand.Execute(null);
            await ViewsFixture.Until(() => !vm.IsBusy && vm.VehicleRegistrationList?.Count > 0, "VIN results");
            // The one group must list record ids 1001 and 1002, in that order.
            Assert.Equal(new uint[] { 1001, 1002 }, vm.VehicleRegistrationList.Single().Select(i => ((QUALARAResult)i.ItemObject).RecId));

            Photograph("WVWZZZE1ZNP000003");
            Assert.Equal("WVWZZZE1ZNP000003", await OCRRequest.GetVinFromOcr());
        });

        [Fact(Timeout = 120000)]
        public Task DispatchCentreResults_ListsThePlateLookupsOfTheLicenceAndOpensOne() => OnUiThread(async () =>
        {
            await DemoEdition(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL);
            // Behind the licence check: a plate looked up by an activated device of this licence,
            // whose identification code carries the licence code.
            var licence = QUALARAFunctions.QualaraActivation.SubscriptionInfo.LicenseCode;
            // The identification code is made from the activated licence code and the UUID
            // fingerprint type, alongside the country as an int and the loaded database version.
            var settings = new VehicleRequestSettingsDefaultBuilder().SetCountry((int)QUALARACountry.CNTR_NLD)
                .SetIdentificationCode(IdentificationCode.CreateIdCode(licence, FPType.UUID)).SetDatabaseVersion(QUALARAFunctions.DBVersion).Build();
            var request = new LicensePlateVehicleRequestInfoBuilder().SetVehicleRequestSettings(settings)
                .SetVehicleRegistrationInfo(new LicensePlateRegistrationInfoBuilder().SetVehicleRegistration("TR-42-MB").Build()).Build();
            // A plate request and then a VIN request go straight to the servers through the VRS
            // client rather than through the view models, so the dispatch-centre list has entries
            // for this licence.
            await new FennozoVRSClientBuilder().SetVRSServer(_servers.Address, "fennozo", "x").Build().LicensePlate.RequestLicensePlate(request, default);
            var vinRequest = new VINVehicleRequestInfoBuilder().SetVehicleRequestSettings(settings)
                .SetVehicleRegistrationInfo(new VINRegistrationInfoBuilder().SetVehicleRegistration("WEB62801323000002").Build()).Build();
            await new FennozoVRSClientBuilder().SetVRSServer(_servers.Address, "fennozo", "x").Build().VIN.RequestVIN(vinRequest);

            var dc = new DispatchCenterResultsViewModel();
            // The refresh fetches the list, and the wait holds until the plate's group appears.
            dc.RefreshForUpdatesCommand.Execute(null);
            await ViewsFixture.Until(() => dc.DCRegistrationList.Any(g => g.TheRegistration == "TR-42-MB"), "dispatch-centre results");
            var group = dc.DCRegistrationList.First(g => g.TheRegistration == "TR-42-MB");
            // The plate's group must hold exactly one item, whose weight is shown with a kg unit.
            var item = group.Single();
            Assert.Equal("7900 kg", item.WeightInKg);
            Assert.NotNull(group.TheRegistrationCountryFlag);
            Assert.Equal("Mercedes-Benz Citaro C2 hybrid city bus", dc.DCRegistrationList.Single(g => g.TheRegistration == "WEB62801323000002").Single().ItemDescription);

            // Tapping the item fills the shared VrsResult view model, which is polled until it
            // lists vehicles; its status holds the plate.
            dc.ItemTappedCommand.Execute(item);
            await ViewsFixture.Until(() => ViewModelLocator.VrsResult.QualaraVehicleList.Count > 0, "VRS result page");
            Assert.Equal("Mercedes-Benz Actros MP5 tractor unit", ViewModelLocator.VrsResult.VrsResultDescription);
            Assert.Equal("TR-42-MB", ViewModelLocator.VrsResult.VrsResultStatus);
        });
    }
}
