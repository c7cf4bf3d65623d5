using System.IO;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using SkiaSharp;
using Xunit;
using ZXing;

namespace QUALARA.Tests.Jobs
{
    /// <summary>Finding a vehicle of the demo database (stubs/DataGen/vehicles.sql) on the stand-in phone.</summary>
    [Collection("DeviceFolder")]
    public class SelectionTests
    {
        /// <summary>Free-text search: the words typed list the matching make and model; choosing it goes on in the manual selection after the model.</summary>
        [Fact]
        public void SearchListsTheMatchingModelAndContinuesTheSelectionAfterIt()
        {
            var run = DemoPhone.Run(DemoPhone.NewDevice(), "tap " + ResourceMobile.MENU_ITEM_SEARCH, "type 1 golf", "1");

            var found = DemoPhone.Screen(run, "type 1 golf");
            Assert.Contains("1. Volkswagen - Golf | " + ResourceMobile.MENU_ITEM_CARS_VANS, found);
            Assert.DoesNotContain("2. ", found);
            var chosen = DemoPhone.Screen(run, "1");
            Assert.Contains("[Golf]", chosen);
            Assert.Contains("1. Diesel", chosen);
            Assert.Contains("2. Petrol", chosen);
        }

        /// <summary>Manual selection: with quick select on, the crumb of a level with a single entry leads back to that level, not on past it.</summary>
        [Fact]
        public void CrumbOfASingleEntryLevelStaysOnItsLevel()
        {
            var run = DemoPhone.Run(DemoPhone.NewDevice(), "tap " + ResourceMobile.MENU_ITEM_BUSES, "back", "tap Hybrid");

            var level = DemoPhone.Screen(run, "tap Hybrid");
            Assert.Contains("1. Hybrid", level);
            Assert.DoesNotContain("[web page:", level);
        }

        /// <summary>In the Standard Lite edition a search still lists the truck, but choosing it is refused and the selection does not open.</summary>
        [Fact]
        public void LiteEditionRefusesTheTruckASearchLists()
        {
            var device = HostProcess.Device("http://127.0.0.1:9", new JObject { ["locale"] = "nl_NL", ["networkAccess"] = "None" });
            var run = DemoPhone.Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "1", "tap OK", "tap " + ResourceMobile.MENU_ITEM_SEARCH, "type 1 actros", "1");

            Assert.Contains("1. Mercedes-Benz - Actros | " + ResourceMobile.MENU_ITEM_TRUCKS, DemoPhone.Screen(run, "type 1 actros"));
            var chosen = DemoPhone.Screen(run, "1");
            Assert.Contains(ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE, chosen);
            Assert.DoesNotContain("== < " + ResourceMobile.MENU_ITEM_TRUCKS, chosen);
        }

        /// <summary>QUALARA id lookup: an unknown QUALARA id lists no vehicle; an id of the database lists its vehicle, which opens the rescue sheet.</summary>
        [Fact]
        public void QualaraIdListsItsVehicleAndOpensTheSheet()
        {
            var run = DemoPhone.Run(DemoPhone.NewDevice(("qualara_id_enabled", true)),
                "tap " + ResourceMobile.MENU_ITEM_QUALARA_ID_SELECTION, "type 1 9999", "type 1 1001", "1");

            Assert.DoesNotContain("1. ", DemoPhone.Screen(run, "type 1 9999"));
            Assert.Contains("1. Volkswagen - Golf - VIII - Petrol - Hatchback", DemoPhone.Screen(run, "type 1 1001"));
            Assert.Contains("<title>Volkswagen - Golf - VIII - Petrol - Hatchback", DemoPhone.WebPage(DemoPhone.Screen(run, "1")));
        }

        /// <summary>OEM id lookup: nine digits are written in the OEM form 12-345-6789 and list the vehicle of that OEM number.</summary>
        [Fact]
        public void OemIdInDigitsIsFormattedAndListsItsVehicle()
        {
            var run = DemoPhone.Run(DemoPhone.NewDevice(("oem_id_enabled", true)),
                "tap " + ResourceMobile.MENU_ITEM_OEM_ID_SELECTION, "type 1 551230002", "1");

            var found = DemoPhone.Screen(run, "type 1 551230002");
            Assert.Contains("[1: ] 55-123-0002", found);
            Assert.Contains("1. Volkswagen - Golf - VIII - Diesel - Estate", found);
            Assert.Contains("<title>Volkswagen - Golf - VIII - Diesel - Estate", DemoPhone.WebPage(DemoPhone.Screen(run, "1")));
        }

        /// <summary>QR code scan: the scanner reads the QR code in the camera's picture and lists the vehicle that code stands for.</summary>
        [Fact]
        public void ScannedQrCodeListsItsVehicle()
        {
            var device = DemoPhone.NewDevice();
            var pixels = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = { Width = 300, Height = 300 } }.Write("VW_ID3");
            using (var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul)))
            {
                System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
                Directory.CreateDirectory(Path.Combine(device, "camera"));
                File.WriteAllBytes(Path.Combine(device, "camera", "qr.png"), bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            }

            var run = DemoPhone.Run(device, "tap " + ResourceMobile.MENU_ITEM_QRCODE_SELECTION, "tap CameraButton");

            Assert.Contains("1. Volkswagen - ID.3 - ? - Electric - Hatchback - 5-door - Fixed roof - 2020-2024 | ID: 1003", DemoPhone.Screen(run, "tap CameraButton"));
        }
    }
}
