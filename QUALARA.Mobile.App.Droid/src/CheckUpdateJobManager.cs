/*
 * Lets code outside the job service cancel the running update check. Stop stops and cancels the
 * task of the most recently registered CheckUpdateJob. When cancellation succeeds, it records the
 * result as cancelled by the user, clears the in-progress flag, syncs settings with the remote
 * configuration store (waiting up to ten seconds), and saves. Whenever a job is registered, Stop
 * finishes it and requests a reschedule.
 */
using Android.App.Job;
using System.Threading;
using Android.Content;
using Android.Util;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using NLog;
using QUALARA.Mobile.App.Essentials.Implementations;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Facade;
using Exception = System.Exception;
using String = System.String;
using Application = Android.App.Application;

namespace QUALARA.Mobile.App.Droid
{
    public class CheckUpdateJobManager
    {
        private static CheckUpdateJob _service;
        private static readonly IQualaraLogger _logger = new NLogManager().GetLog();

        public CheckUpdateJobManager(CheckUpdateJob service)
        {
            // The field is static, so each new manager overwrites it and Stop always acts on the
            // latest job instance.
            _service = service;
        }
        
        public static void Stop()
        {
            var settingsService = SystemSettings.Instance;
            
            bool cancelResult = false;

            if (_service != null)
            {
                var update = _service.Update;
                update?.Stop();
                // A null task counts as not cancelled, so settings are left unchanged, but the job
                // is still finished below.
                cancelResult = update?.Cancel(true) ?? false;
                _logger.Info("Background update process is cancelled: {0:G}", cancelResult);
                if (cancelResult)
                {
                    _logger.Info("Update settings with result of update");
                    var client = new AppConfiguration(settingsService.AppConfigurationAddress);
                    var tokenSource = new CancellationTokenSource();
                    // 10000 ms bounds the remote sync below to ten seconds.
                    tokenSource.CancelAfter(10000);
                    // The in-progress flag is synced before it is cleared and again after saving,
                    // so the stored value matches the new one.
                    settingsService.SyncIsBackgroundUpdateInProgress();
                    settingsService.IsBackgroundUpdateInProgress = false;
                    settingsService.LastUpdateCheckResult =
                        (long)UpdateResult.UpdateCancelledByUser;
                    if (client == null)
                    {
                        _logger.Error("Could not initialize AzureAppConfigurationClient");
                    }else
                    {
                        _logger.Error("Start the SyncWithAzure process in the background");
                        // Blocks the calling thread until the sync completes or the token cancels
                        // it.
                        settingsService.SyncWithAzure(client, tokenSource.Token).GetAwaiter().GetResult();
                    }
                    settingsService.SaveSystemSettings();
                    settingsService.SyncIsBackgroundUpdateInProgress();
                }
                // Passing true asks the scheduler to run the job again later.
                _service.JobFinished(_service.Parameters, true);
            }
        }
    }
}
