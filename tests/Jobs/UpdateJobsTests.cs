/*
 * Runs a database update end to end: the older full database is unpacked into the data path, the
 * update settings point at the servers, and the download view model is polled until it is idle and
 * has stamped a last update check. The updated database's version and a new sheet file are then
 * checked, and update management must list an updated vehicle.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Tests.App;
using QUALARA.Tests.Servers;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>Database updates: a device with database 2401 checks for updates and gets 2402 from the update server.</summary>
    [Collection("DeviceFolder")]
    public class UpdateJobsTests
    {
        [Fact(Timeout = 120000)]
        public async Task DownloadUpdate_CheckForUpdates_InstallsTheNewerDatabaseAndItsSheets()
        {
            FreshDevice.Start();
            // LoadData must return 0 before any update file is placed.
            Assert.Equal(0, await QUALARAFunctions.LoadData(new Progress<ProgressStatus>()));
            var servers = new ServersFixture();
            // The fixture is made and started here rather than injected, so the finally block
            // below disposes it.
            await servers.InitializeAsync();
            try
            {
                // The installed full database: release 2024.1's first database.
                ZipFile.ExtractToDirectory(Path.Combine(servers.DataFolder, "QUALARAUpdates", "2024.1", "2401", "norlato_2401.zip"), QUALARAFunctions.DataPath, true);
                var address = new Uri(servers.Address);
                // Only the port comes from the servers' address; the host is fixed to the loopback
                // address.
                SystemSettings.Instance.UpdateServerAddress = "http://127.0.0.1";
                SystemSettings.Instance.UpdateServerPort = (ushort)address.Port;

                var vm = new DownloadUpdateViewModel();
                vm.DownloadCommand.Execute(null);
                // Polls up to 400 times at 100 ms, about 40 seconds, waiting while either the busy
                // flag is set or LastUpdateCheck is still empty.
                for (var i = 0; i < 400 && (vm.IsBusy || string.IsNullOrEmpty(SystemSettings.Instance.LastUpdateCheck)); i++)
                    await Task.Delay(100);

                Assert.Equal(ResourceMobile.ResourceManager.GetString("UPDATE_RESULT_SUCCESSFUL"), vm.Status);
                var db = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                // Pooled connections are reset before the database file that the update replaced
                // is opened again.
                SQLite.SQLiteAsyncConnection.ResetPool();
                db.Initialise(Path.Combine(QUALARAFunctions.DataPath, "norlato.sqlite"));
                Assert.StartsWith("2402", await db.GetCurrentDatabaseVersion());
                Assert.True(File.Exists(Path.Combine(QUALARAFunctions.DataPath, "300002.mpfz")));

                // Update management (full edition, whose database is the installed one) lists the vehicles the update brought.
                QUALARAFunctions.DBPath = Path.Combine(QUALARAFunctions.DataPath, "norlato.sqlite");
                var management = new UpdateManagementViewModel();
                management.AppearingCommand.Execute(null);
                // Waits up to 100 × 100 ms for the update list to fill.
                for (var i = 0; i < 100 && management.UpdateList.Count == 0; i++)
                    await Task.Delay(100);
                Assert.Contains(management.UpdateList, item => item.ModelInfo == "Toyota Yaris XP21");
            }
            finally
            {
                await servers.DisposeAsync();
            }
        }
    }
}
