/*
 * Schedules the background update check as an Android JobScheduler job that runs CheckUpdateJob,
 * and stops a running check on request. Start builds the job constraints from the shared
 * SystemSettings, submits the job, and logs the outcome. Exceptions are logged rather than
 * rethrown, so callers never see a scheduling failure. Stop does not talk to the job itself. It
 * looks up the pending job by CheckUpdateHelper.JOB_ID and hands off to
 * CheckUpdateJobManager.Stop, which reaches the running job through its static reference.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.OS;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using Xamarin.Forms;
using Application = Android.App.Application;

namespace QUALARA.Mobile.App.Droid
{
    public class CheckUpdateBackgroundService : ICheckUpdateBackgroundService
    {
        private readonly IQualaraLogger _logger;
        private readonly SystemSettings _systemSettings;

        public CheckUpdateBackgroundService()
        {
            _logger = DependencyService.Get<IQualaraLogManager>().GetLog();
            _systemSettings = SystemSettings.Instance;
        }

        public async Task Start()
        {
            _logger.Info("Start background service");

            try
            {
                JobInfo jobInfo = null;
                JobInfo.Builder builder = null;
                JobScheduler jobScheduler = null;
                var appContext = Application.Context;
                var jobServiceComponentName = appContext.GetComponentNameForJob<CheckUpdateJob>();
                int? result = null;
                // With mobile data disabled in settings, the job waits for an unmetered (typically
                // Wi-Fi) network; otherwise any connection is enough.
                NetworkType networkType = _systemSettings.MobileDataEnabled
                    ? NetworkType.Any
                    : NetworkType.Unmetered;

                _logger.Info("Creating jobinfo");
                // From API 24 the job is one-shot. It runs no sooner than 900000 ms (15 minutes)
                // and no later than 1200000 ms (20 minutes) after scheduling. Failed runs back off
                // exponentially, starting at 30000 ms (30 seconds). Older versions schedule a
                // periodic job at the platform minimum period and flex instead. Both variants
                // persist across reboots and require charging.
                if ((int)Build.VERSION.SdkInt >= 24)
                {
                    var minPeriodMillis = JobInfo.MinPeriodMillis;
                    builder = new JobInfo.Builder((int)CheckUpdateHelper.JOB_ID, jobServiceComponentName).SetPersisted(true)
                        .SetBackoffCriteria(30000, BackoffPolicy.Exponential)
                        .SetMinimumLatency(900000)
                        .SetOverrideDeadline(1200000)
                        .SetRequiredNetworkType(networkType)
                        .SetRequiresCharging(true);
                } else
                {
                    builder = new JobInfo.Builder((int)CheckUpdateHelper.JOB_ID, jobServiceComponentName)
                        .SetPersisted(true)
                        .SetPeriodic(JobInfo.MinPeriodMillis, JobInfo.MinFlexMillis)
                        .SetRequiredNetworkType(networkType)
                        .SetRequiresCharging(true);
                }
                jobInfo = builder.Build();
                _logger.Info("Jobinfo created");

                jobScheduler = (JobScheduler)appContext.GetSystemService(Context.JobSchedulerService);
                // Scheduling with the same job ID replaces any job already pending under that ID,
                // so repeated Start calls leave a single job.
                result = jobScheduler.Schedule(jobInfo);
                if (result == JobScheduler.ResultSuccess)
                {
                    _logger.Info("Job scheduled successfully");
                } else
                {
                    _logger.Info("Failed to schedule job");
                }
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        public void Stop()
        {
            JobScheduler jobScheduler = (JobScheduler)Application.Context.GetSystemService(
                Context.JobSchedulerService
            );
            // Job IDs are unique per app, so CheckUpdateJobManager.Stop runs at most once. Nothing
            // happens if the job is not pending.
            foreach (var jobInfo in jobScheduler.AllPendingJobs)
            {
                if (jobInfo.Id == CheckUpdateHelper.JOB_ID)
                {
                    CheckUpdateJobManager.Stop();
                }
            }
        }
    }
}
