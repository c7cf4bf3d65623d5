using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo;
using QUALARA.Fennozo.Business.OCREntities;
using QUALARA.Fennozo.Business.UpdateEntities;
using QUALARA.Fennozo.ExtranetService.Api;
using QUALARA.Fennozo.ExtranetService.Api.Models.Builders;
using QUALARA.Fennozo.KnowledgeBase;
using QUALARA.Fennozo.KnowledgeBase.Models.Builders;
using QUALARA.Fennozo.OCRService.Api;
using QUALARA.Fennozo.UpdateService.Api;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.Builders;
using SkiaSharp;
using Xunit;
using ZXing;

namespace QUALARA.Tests.Servers
{
    /// <summary>Each replacement server exercised through the app's own client library.</summary>
    [Collection("Servers")]
    public class ServersTests
    {
        private readonly ServersFixture _servers;

        public ServersTests(ServersFixture servers)
        {
            _servers = servers;
        }

        [Fact]
        public async Task DrasaZo_ResumesPartialDownload()
        {
            const string url = "QUALARAUpdates/2024.1/release_2024.1.zip";
            var original = File.ReadAllBytes(Path.Combine(_servers.DataFolder, url));
            var dir = Directory.CreateTempSubdirectory("servers-test").FullName;
            var target = Path.Combine(dir, "release_2024.1.zip");
            File.WriteAllBytes(target, original.Take(1000).ToArray());

            using (var client = new DrasaZoClientBuilder().SetDownloadServer(_servers.Address, 0).Build())
            {
                await client.Data.DownloadDataAsync(url, dir, CancellationToken.None, new Progress<double>());
            }

            Assert.Equal(original, File.ReadAllBytes(target));
            Directory.Delete(dir, true);
        }

        [Fact]
        public async Task DrasaZo_DatabaseCheckOffersNewerDatabase()
        {
            using (var client = new DrasaZoClientBuilder().SetDownloadServer(_servers.Address, 0).Build())
            {
                var result = await client.Database.CheckAvailableDatabaseUpdates("2401", "android/2.0.0.0", CancellationToken.None);

                Assert.True(result.UpdateAvailable);
                Assert.Equal("2402", result.DBVersion);
                // The offered selection file is really there.
                Assert.True(await client.Data.GetSizeAsync(result.DatabaseSelectionFile.Url, CancellationToken.None) > 0);
            }
        }

        [Fact]
        public async Task DrasaZo_MissingFileIsResourceNotFound()
        {
            using (var client = new DrasaZoClientBuilder().SetDownloadServer(_servers.Address, 0).Build())
            {
                await Assert.ThrowsAsync<com.fennozo.DrasaZo.Api.Exceptions.DownloadResourceNotFoundException>(
                    () => client.Data.DownloadDataAsync("QUALARAUpdates/2024.1/2402/999999.mpfz", CancellationToken.None, new Progress<double>()));
            }
        }

        private static VehicleRequestSettings Settings() => new VehicleRequestSettingsDefaultBuilder()
            .SetCountry(31).SetQUALARALanguage(2).SetIdentificationCode("TEST").SetDatabaseVersion("2401")
            .SetSofwareVersion("1.0").SetDevice("test").SetOSVersion("10").Build();

        private static LicensePlateVehicleRequestInfo PlateRequest(string plate) => new LicensePlateVehicleRequestInfoBuilder()
            .SetVehicleRegistrationInfo(new LicensePlateRegistrationInfoBuilder().SetVehicleRegistration(plate).Build())
            .SetVehicleRequestSettings(Settings()).Build();

        [Fact]
        public async Task Vrs_KnownPlateGivesRecIdUnknownPlateNoResult()
        {
            var client = new FennozoVRSClientBuilder().SetVRSServer(_servers.Address, "fennozo", "secret").Build();

            var known = await client.LicensePlate.RequestLicensePlate(PlateRequest("ab 123 cd"), CancellationToken.None);
            Assert.Equal((int)BasicStatus.RegistrationMatch, known.LicensePlateInfo.RequestStatus.StatusCode);
            Assert.Equal(1001u, known.LicensePlateInfo.Results.Single().QUALARAResults.Single().RecId);
            Assert.Equal("2401", known.Settings.DatabaseVersion);

            var unknown = await client.LicensePlate.RequestLicensePlate(PlateRequest("NO-SUCH-1"), CancellationToken.None);
            Assert.Equal((int)BasicStatus.NoRegistrationMatch, unknown.LicensePlateInfo.RequestStatus.StatusCode);
            Assert.Equal((int)ExtendedStatus.EmptyDataProviderResult, unknown.LicensePlateInfo.RequestStatus.StatusCodeExt);
            Assert.Equal(0u, unknown.LicensePlateInfo.RegistrationQuantity);
        }

        [Fact]
        public async Task Vrs_VinThroughGatewayGivesRecIds()
        {
            var client = new FennozoVRSClientBuilder().ConnectViaQUALARAGateway(true).SetVRSServer(_servers.Address, "gatewayuser", "secret").Build();
            var request = new VINVehicleRequestInfoBuilder()
                .SetVehicleRegistrationInfo(new VINRegistrationInfoBuilder().SetVehicleRegistration("WVWZZZCDZLW000002").Build())
                .SetVehicleRequestSettings(Settings()).Build();

            var reply = await client.VIN.RequestVIN(request);

            Assert.Equal(new uint[] { 1001, 1002 }, reply.VINInfo.Results.Single().QUALARAResults.Select(r => r.RecId).ToArray());
        }

        [Fact]
        public async Task UpdateService_ListsAvailableUpdate()
        {
            var client = new UpdateServiceClient(_servers.Address + "/UpdateService/api/");

            var updates = await client.QualaraUpdate.GetAvailableUpdatesAsync(new VehicleFilterData { CurrentDb = "2401", LatestAvailableDb = "2402" }, CancellationToken.None);

            Assert.Equal("norlato_2402.zip", updates.DatabaseSelectionFile.FileName);
            Assert.Equal(new[] { "100003.mpfz:Updated", "300002.mpfz:Added" }, updates.DatabaseFiles.Select(f => f.FileName + ":" + f.Status).ToArray());
            Assert.Equal(new[] { "update_list_2402.xml" }, updates.DatabaseInfoFiles.Select(f => f.FileName).ToArray());
            Assert.True(updates.UpdateInfo.TotalDownloadSize > 0);
        }

        [Fact]
        public async Task UpdateService_DatabaseOfOtherReleaseNeedsReleaseFile()
        {
            var client = new UpdateServiceClient(_servers.Address + "/UpdateService/api/");

            var updates = await client.QualaraUpdate.GetAvailableUpdatesAsync(new VehicleFilterData { CurrentDb = "2301" }, CancellationToken.None);

            Assert.Null(updates.DatabaseFiles);
            Assert.Equal("release_2024.1.zip", updates.ReleaseFile.FileName);
        }

        [Theory]
        [InlineData("2401", true)]
        [InlineData("2402", false)]
        public async Task UpdateService_LatestConfigComparesDatabase(string currentDb, bool expected)
        {
            var client = new UpdateServiceClient(_servers.Address + "/UpdateService/api/");

            var config = await client.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(new ConfigFilter { CurrentDb = currentDb, OS = "Android" }, CancellationToken.None);

            Assert.Equal(expected, config.NewDatabaseUpdateAvailable);
            Assert.Equal("2402", config.DataConfig.LatestDatabase);
        }

        [Fact]
        public async Task KnowledgeBase_ListsDocumentsOfRecId()
        {
            using (var client = new FennozoKnowledgeBaseClientBuilder().SetFennozoKBServer(_servers.Address, "kbuser", "secret").Build())
            {
                var request = new KnowledgeBaseRequestInfoBuilder().SetRecId(1001).SetLocale(2).SetUserName("kbuser").SetPassword("secret").Build();

                var result = await client.VehicleDocument.GetKnowledgeBaseDocuments(request);

                Assert.Equal(new[] { KBGroup.Exterior, KBGroup.Propulsion }, result.KBDocuments.Select(d => d.FileGroup).ToArray());
                Assert.Equal(_servers.Address + "/qualara-documents/kb/1001/towing.pdf", result.KBDocuments[0].Url);
            }
        }

        [Fact]
        public async Task AppStoreSignIn_IsRefused()
        {
            // As StoreSignInViewModel builds it: the subscription service address plus its port.
            var port = (uint)new Uri(_servers.Address).Port;
            using (var client = new ExtranetServiceClientBuilder().SetServer(_servers.Address + "/extranetsubscriptionservice/", port, "webservice_user", "secret").Build())
            {
                var account = new AppStoreAccountInfoRequestBuilder().SetUsername("someone").SetPassword("password").Build();

                Assert.False(await client.AppStore.AuthenticateAsync(account));
            }
        }

        [Fact]
        public async Task Ocr_ReadsVinFromBarcodeInImage()
        {
            const string vin = "WVWZZZCDZMW000001";
            var pixels = new BarcodeWriterPixelData { Format = BarcodeFormat.QR_CODE, Options = { Width = 200, Height = 200 } }.Write(vin);
            byte[] png;
            using (var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul)))
            {
                System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
                png = bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
            }
            var client = new OCRServiceClient(_servers.Address + "/");

            var withCode = await client.Vin.RetrieveVinOcrAsync(new VinOcrRequestUploadData { ImageBytes = Convert.ToBase64String(png) });
            var blank = await client.Vin.RetrieveVinOcrAsync(new VinOcrRequestUploadData { ImageBytes = Convert.ToBase64String(Blank()) });

            Assert.Equal(vin, withCode.Single().Vin);
            Assert.Empty(blank);
        }

        private static byte[] Blank()
        {
            using (var bitmap = new SKBitmap(50, 50))
            {
                bitmap.Erase(SKColors.White);
                return bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
            }
        }
    }
}
