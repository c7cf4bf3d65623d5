/*
 * Acts as the JobService entry point for the scheduled update check. OnStartJob stores the job
 * parameters and starts a CheckUpdateTask on a background thread. It then registers this instance
 * with CheckUpdateJobManager, whose static field lets Stop reach the running task. The task itself
 * calls JobFinished using Parameters. OnStopJob cancels the task and broadcasts a false result.
 * BroadCastResult sends the update_job_action intent that CheckUpdateResultReceiver listens for.
 */
using Android.App;
using Android.App.Job;
using Java.Lang;
using QUALARA.Mobile.App.Interfaces;
using Application = Android.App.Application;
using Context = Android.Content.Context;
using Exception = System.Exception;
using String = System.String;

namespace QUALARA.Mobile.App.Droid
{
    [Service(Name = "com.fennozo.qualara.Droid.CheckUpdateJob", Permission = "android.permission.BIND_JOB_SERVICE")]
    public class CheckUpdateJob : JobService
    {
        private readonly IQualaraLogger _logger = new NLogManager().GetLog();
        private CheckUpdateJobManager _updateJobManager;

        public JobParameters Parameters { get; set; }
        public CheckUpdateTask Update { get; set; }
        public bool UpdateValue { get; set; }
        
        public override bool OnStartJob(JobParameters @params)
        {
            try
            {
                _logger.Info("Start and execute update job");
                // A missing extra reads as false. The value is passed to the task's Execute.
                UpdateValue = @params.Extras.GetBoolean(CheckUpdateHelper.UpdateValueKey, false);
                Parameters = @params;
                Update = new CheckUpdateTask(this);
                Update.Execute(UpdateValue);
                _updateJobManager = new CheckUpdateJobManager(this);
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
            // Returning true tells the scheduler that work continues elsewhere and the job stays
            // active until JobFinished is called. This holds even when the try block threw.
            return true;
        }

        public override bool OnStopJob(JobParameters @params)
        {
            try
            {
                _logger.Info("Stop executing update job");
                if (Update != null && !Update.IsCancelled)
                {
                    Update.Cancel(true);
                }
                Update = null;
                BroadCastResult(false);
                _logger.Info("Reschedule job");
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
            // Returning true asks the scheduler to reschedule the job using its backoff criteria.
            return true;
        }

        public void BroadCastResult(bool result)
        {
            try
            {
                var intent = new Android.Content.Intent(CheckUpdateHelper.UpdateJobActionKey);
                intent.PutExtra(CheckUpdateHelper.UpdateResultKey, result);
                BaseContext.SendBroadcast(intent);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
    }
}
