using Android.App.Job;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Android.Content;
using Android.Util;
using Microsoft.Extensions.Logging;
using Microsoft.Maui;
using QUALARA.Mobile.App.Apis;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using NLog;
using Exception = System.Exception;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using String = System.String;
using QUALARA.Mobile.App.Helpers;
using Application = Android.App.Application;

namespace QUALARA.Mobile.App.Droid
{
    /// <summary>
    /// Keeps the most recently started job in a static field so that the static Stop can reach it
    /// without an instance.
    /// </summary>
    public class CheckUpdateJobManager
    {
        private static CheckUpdateJob _service;
        private static readonly ILogger<CheckUpdateJobManager> _logger = QUALARA.Mobile.App.Helpers.ServiceHelper.GetService<ILogger<CheckUpdateJobManager>>();

        public CheckUpdateJobManager(CheckUpdateJob service)
        {
            _service = service;
        }
        
        public static void Stop()
        {
            var settingsService = IPlatformApplication.Current.Services.GetRequiredService<ISystemSettings>();
            
            bool cancelResult = false;

            if (_service != null)
            {
                // The facade work is halted before the task thread is cancelled.
                _service.Update.Stop();
                cancelResult = _service.Update.Cancel(true);
                _logger.LogInformation("Background update process is cancelled: {0:G}", cancelResult);
                // Settings are reset here only when cancellation succeeded. The task's own finally
                // block also clears the in-progress flag.
                if (cancelResult)
                {
                    _logger.LogInformation("Update settings with result of update");
                    var client = ServiceHelper.GetService<AzureAppConfigurationClient>();
                    var tokenSource = new CancellationTokenSource();
                    // The Azure sync is abandoned after 10 seconds.
                    tokenSource.CancelAfter(10000);
                    settingsService.SyncIsBackgroundUpdateInProgress();
                    settingsService.IsBackgroundUpdateInProgress = false;
                    settingsService.LastUpdateCheckResult =
                        (long)BackgroundJobResult.BACKGROUNDJOB_RESULT_STOPPED;
                    if (client == null)
                    {
                        _logger.LogError("Could not initialize AzureAppConfigurationClient");
                    }else
                    {
                        _logger.LogError("Start the SyncWithAzure process in the background");
                        // Blocks the calling thread until the sync completes or times out.
                        _ = settingsService.SyncWithAzure(tokenSource.Token).GetAwaiter().GetResult();
                    }
                    settingsService.SaveSystemSettings();
                    settingsService.SyncIsBackgroundUpdateInProgress();
                }
                // Finishing with reschedule set to true makes the system schedule the job again.
                _service.JobFinished(_service.Parameters, true);
            }
        }
    }
}
