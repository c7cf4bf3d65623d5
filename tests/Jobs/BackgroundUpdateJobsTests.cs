/*
 * Runs the scheduled database update end to end. A fresh device loads its data and receives the
 * 2401 package, and the settings point the update service at local servers. A receiver is
 * registered, and the background service is started. The test waits for the "UpdateDB" message,
 * then reopens the local database to check that the 2402 release and its extra file were
 * installed. The finally block unsubscribes, stops the service and disposes the servers even when
 * an assertion fails. The second test checks that a schedule window crossing midnight includes the
 * early-morning hours.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Droid;
using QUALARA.Mobile.App.Models;
using QUALARA.Tests.App;
using QUALARA.Tests.Servers;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>
    /// Background update check: the scheduled job, while the app is not in use, checks the update service,
    /// downloads and installs the newer database, and its result reaches the app through the broadcast receiver.
    /// </summary>
    [Collection("DeviceFolder")]
    public class BackgroundUpdateJobsTests
    {
        [Fact(Timeout = 120000)]
        public async Task CheckUpdateJob_WhileAppIsAway_InstallsNewerDatabaseAndBroadcastsTheResult()
        {
            var device = FreshDevice.Start();
            // Device settings for the run: Dutch locale, no network access, and a job latency of
            // 50 milliseconds.
            File.WriteAllText(Path.Combine(device, "device.json"), "{ \"locale\": \"nl_NL\", \"networkAccess\": \"None\", \"jobLatencyMillis\": 50 }");
            // LoadData must return 0 before the test goes on.
            Assert.Equal(0, await QUALARAFunctions.LoadData(new Progress<ProgressStatus>()));
            var servers = new ServersFixture();
            await servers.InitializeAsync();
            // The "UpdateDB" subscription completes this source. TrySetResult means a repeated
            // message does not throw.
            var updated = new TaskCompletionSource<bool>();
            // This object is the subscription's identity, used again to unsubscribe in the finally
            // block.
            var subscriber = new object();
            MessagingCenter.Subscribe<object>(subscriber, "UpdateDB", _ => updated.TrySetResult(true));
            try
            {
                var data = LocalStorage.GetDataFolder();
                // The extraction overwrites existing files and installs release 2401, so the 2402
                // asserted later can only come from the background update.
                ZipFile.ExtractToDirectory(Path.Combine(servers.DataFolder, "QUALARAUpdates", "2024.1", "2401", "norlato_2401.zip"), data, true);
                SystemSettings.Instance.UpdateServerAddress = "http://127.0.0.1";
                SystemSettings.Instance.UpdateServerPort = (ushort)new Uri(servers.Address).Port;
                SystemSettings.Instance.ScheduledUpdateStartTime = TimeSpan.Zero;
                SystemSettings.Instance.ScheduledUpdateEndTime = TimeSpan.Zero;
                SystemSettings.Instance.SaveSystemSettings();
                Xamarin.Essentials.Preferences.Set("data_blob_storage_endpoint", servers.Address + "/");
                // The receiver reacts only to intents with the update job's action key.
                Android.App.Application.Context.RegisterReceiver(new CheckUpdateResultReceiver(new MainActivity()), new Android.Content.IntentFilter(CheckUpdateHelper.UpdateJobActionKey));

                await new CheckUpdateBackgroundService().Start();

                // WhenAny returns whichever finishes first. Assert.Same passes only if the message
                // arrived before the 60-second delay, and the Fact timeout bounds the whole test
                // at 120 seconds.
                Assert.Same(updated.Task, await Task.WhenAny(updated.Task, Task.Delay(60000)));
                var db = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                SQLite.SQLiteAsyncConnection.ResetPool();
                db.Initialise(Path.Combine(data, "norlato.sqlite"));
                Assert.StartsWith("2402", await db.GetCurrentDatabaseVersion());
                Assert.True(File.Exists(Path.Combine(data, "300002.mpfz")));
            }
            finally
            {
                // Cleanup runs in the order the pieces were set up from the outside in: the
                // subscription, then the service, then the servers.
                MessagingCenter.Unsubscribe<object>(subscriber, "UpdateDB");
                new CheckUpdateBackgroundService().Stop();
                await servers.DisposeAsync();
            }
        }

        /// <summary>An overnight window (22:00 to 02:00) holds the times after midnight that end it.</summary>
        [Fact]
        public void OvernightScheduleWindow_HoldsTheTimesUpToItsEnd()
        {
            // The facade is a shared instance, so setting its execution time here changes it for
            // any other user of Instance.
            var facade = AndroidBackgroundUpdateFacade.Instance;
            var (start, end) = (TimeSpan.FromHours(22), TimeSpan.FromHours(2));
            // Traced against the 22:00 to 02:00 window: 01:00 falls before the end after midnight
            // (inside), 23:00 falls after the start (inside), and 12:00 is in neither part
            // (outside).
            facade.CurrentExecutionTime = DateTime.Today.AddHours(1);
            Assert.True(facade.DoesCurrentTimeFitInToScheduleWindow(start, end));
            facade.CurrentExecutionTime = DateTime.Today.AddHours(23);
            Assert.True(facade.DoesCurrentTimeFitInToScheduleWindow(start, end));
            facade.CurrentExecutionTime = DateTime.Today.AddHours(12);
            Assert.False(facade.DoesCurrentTimeFitInToScheduleWindow(start, end));
        }
    }
}
