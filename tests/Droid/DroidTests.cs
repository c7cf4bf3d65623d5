/*
 * Tests the Android head's LocalStorage and DeviceInfo with the device's storage rooted at a new
 * temp folder for each test. The folder path goes into QUALARA_DEVICE_DIR before Forms is
 * initialised. Membership in the "DeviceFolder" collection stops xUnit from running these tests in
 * parallel with other classes that set the same variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Droid;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Droid
{
    /// <summary>
    /// The Android head on the stand-in phone, whose storage is a fresh folder (QUALARA_DEVICE_DIR).
    /// </summary>
    [Collection("DeviceFolder")]
    public class DroidTests
    {
        private readonly string device;

        public DroidTests()
        {
            // xUnit builds a new instance per test, so each test gets its own folder. The "N"
            // format gives a GUID without hyphens.
            device = Path.Combine(Path.GetTempPath(), "qualara-droid-" + Guid.NewGuid().ToString("N"));
            // This must be set before Forms.Init and before any LocalStorage is created, since
            // both resolve paths from the device folder.
            Environment.SetEnvironmentVariable("QUALARA_DEVICE_DIR", device);
            Xamarin.Forms.Platform.Android.Forms.Init(Android.App.Application.Context, null);
            // Registers the logger implementation with DependencyService, so code that asks for it
            // can resolve one.
            DependencyService.Register<IQualaraLogManager, NLogManager>();
        }

        [Fact]
        public async Task LocalStorage_ResolvesDataAndTempFolders()
        {
            var storage = new LocalStorage();

            // The last argument decides whether a missing folder is created. "Data" is created
            // here, while "Temp" is only looked up.
            var data = await storage.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Data", true);
            var temp = await storage.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Temp", false);

            Assert.Equal(LocalStorage.GetDataFolder(), data);
            Assert.True(Directory.Exists(data));
            // Confirms the data folder is rooted in this test's device folder.
            Assert.StartsWith(device, data);
            // Not created and not there: no path.
            Assert.Equal(string.Empty, temp);
            // No removable card in the device: no external folder.
            Assert.Equal(string.Empty, await storage.GetSubFolderPathAsync(StorageType.STORAGE_EXTERNAL, "Data", true));
        }

        [Fact]
        public async Task LocalStorage_FindsCrsupdatesDatabaseOnExternalStorage()
        {
            var storage = new LocalStorage();
            var external = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            // CreateDirectory also returns the folder if it already exists. The text file sits
            // beside the zip, so the lookup below must choose the zip.
            var updates = Directory.CreateDirectory(Path.Combine(external, "Download", "CRSUpdates")).FullName;
            File.WriteAllText(Path.Combine(updates, "readme.txt"), "x");
            File.WriteAllText(Path.Combine(updates, "norlato_7.zip"), "zip");

            Assert.Equal(Path.Combine(updates, "norlato_7.zip"), await storage.GetLocalUpdateFolderPathToDatabase());
            // With true, the lookup returns the containing folder instead of the zip's path.
            Assert.Equal(updates, await storage.GetLocalUpdateFolderPathToDatabase(true));

            // After cleaning, no files remain and the lookup falls back to an empty string.
            Assert.True(await storage.CleanLocalUpdateFolderAsync());
            Assert.Empty(Directory.GetFiles(updates));
            Assert.Equal(string.Empty, await storage.GetLocalUpdateFolderPathToDatabase());
        }

        [Fact]
        public void DeviceInfo_UnsupportedFingerprintTypeReportsError()
        {
            // EXTENDED is not supported, so the result carries the error code, type NONE and an
            // empty fingerprint string.
            var result = new DeviceInfo().GetFingerPrint(FPType.EXTENDED);

            Assert.Equal((int)DeviceInfo.DeviceInfoErrors.UNSUPPORTED_FINGERPRINT_TYPE, result.Error);
            Assert.Equal(FPType.NONE, result.FingerPrintType);
            Assert.Equal(string.Empty, result.FingerPrintString);
        }
    }
}
