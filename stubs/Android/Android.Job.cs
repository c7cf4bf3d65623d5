// Stand-in for the background-work parts of Mono.Android (Android.App.Job, AsyncTask, ActivityManager's
// process importance, the [Service] attribute): the JobScheduler runs a scheduled job on a worker thread once
// its minimum latency has passed (device.json's "jobLatencyMillis" shortens it for runs), and again after
// JobFinished asks for a reschedule; an AsyncTask works on the thread pool and reports on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Permission { get; set; }
    }

    public enum Importance
    {
        Foreground = 100,
        Visible = 200,
        Service = 300,
        Cached = 400
    }

    public class ActivityManager : Java.Lang.Object
    {
        private static int resumedActivities;

        internal static void Resumed(bool resumed) => Interlocked.Add(ref resumedActivities, resumed ? 1 : -1);

        /// <summary>The app is in the foreground while one of its activities is resumed.</summary>
        public static void GetMyMemoryState(RunningAppProcessInfo outState) =>
            outState.Importance = Volatile.Read(ref resumedActivities) > 0 ? Importance.Foreground : Importance.Cached;

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; set; }
        }
    }

    public abstract class Service : Context { }
}

namespace Android.App.Job
{
    public enum NetworkType
    {
        None = 0,
        Any = 1,
        Unmetered = 2
    }

    public enum BackoffPolicy
    {
        Linear = 0,
        Exponential = 1
    }

    public class JobInfo : Java.Lang.Object
    {
        public static long MinPeriodMillis => 15 * 60 * 1000;
        public static long MinFlexMillis => 5 * 60 * 1000;

        public int Id { get; private set; }
        public ComponentName Service { get; private set; }
        public bool IsPersisted { get; private set; }
        public long MinLatencyMillis { get; private set; }
        public long IntervalMillis { get; private set; }
        public NetworkType NetworkType { get; private set; }
        public bool IsRequireCharging { get; private set; }
        public PersistableBundle Extras { get; private set; } = new PersistableBundle();

        public class Builder : Java.Lang.Object
        {
            private readonly JobInfo info = new JobInfo();

            public Builder(int jobId, ComponentName jobService)
            {
                info.Id = jobId;
                info.Service = jobService;
            }

            public Builder SetPersisted(bool isPersisted) { info.IsPersisted = isPersisted; return this; }
            /// <summary>
            /// The backoff is ignored, so a rescheduled job waits its latency or interval again
            /// rather than a backoff delay.
            /// </summary>
            public Builder SetBackoffCriteria(long initialBackoffMillis, BackoffPolicy backoffPolicy) => this;
            public Builder SetMinimumLatency(long minLatencyMillis) { info.MinLatencyMillis = minLatencyMillis; return this; }
            /// <summary>
            /// The deadline is dropped, so the job waits only for its latency.
            /// </summary>
            public Builder SetOverrideDeadline(long maxExecutionDelayMillis) => this;
            public Builder SetRequiredNetworkType(NetworkType networkType) { info.NetworkType = networkType; return this; }
            public Builder SetRequiresCharging(bool requiresCharging) { info.IsRequireCharging = requiresCharging; return this; }
            /// <summary>
            /// flexMillis is dropped, and the interval is not raised to MinPeriodMillis as Android
            /// does.
            /// </summary>
            public Builder SetPeriodic(long intervalMillis, long flexMillis) { info.IntervalMillis = intervalMillis; return this; }
            public Builder SetExtras(PersistableBundle extras) { info.Extras = extras; return this; }
            public JobInfo Build() => info;
        }
    }

    public class JobParameters : Java.Lang.Object
    {
        internal JobParameters(JobInfo info) => Info = info;

        internal JobInfo Info { get; }
        public int JobId => Info.Id;
        public PersistableBundle Extras => Info.Extras;
    }

    public abstract class JobService : Service
    {
        public abstract bool OnStartJob(JobParameters @params);

        public abstract bool OnStopJob(JobParameters @params);

        public void JobFinished(JobParameters @params, bool wantsReschedule) => JobScheduler.Finished(@params.Info, wantsReschedule);
    }

    public class JobScheduler : Java.Lang.Object
    {
        public const int ResultFailure = 0;
        public const int ResultSuccess = 1;

        private static readonly Dictionary<int, (JobInfo Info, Timer Timer)> pending = new Dictionary<int, (JobInfo, Timer)>();

        public IList<JobInfo> AllPendingJobs
        {
            get
            {
                lock (pending)
                    return pending.Values.Select(p => p.Info).ToList();
            }
        }

        /// <summary>A job with the same id replaces the pending one.</summary>
        public int Schedule(JobInfo job)
        {
            var type = Type.GetType(job.Service.ClassName) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(job.Service.ClassName)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(JobService).IsAssignableFrom(type))
                return ResultFailure;
            // The required network and charging are never checked, so the job runs as soon as the
            // delay passes.
            var delay = DeviceFolder.Value("jobLatencyMillis", Math.Max(job.MinLatencyMillis, job.IntervalMillis));
            lock (pending)
            {
                if (pending.TryGetValue(job.Id, out var old))
                    old.Timer.Dispose();
                pending[job.Id] = (job, new Timer(_ => Run(type, job), null, delay, Timeout.Infinite));
            }
            return ResultSuccess;
        }

        private static void Run(Type type, JobInfo job)
        {
            var service = (JobService)Activator.CreateInstance(type);
            // This runs on a timer thread, not the main thread where Android calls OnStartJob, and
            // the return value is ignored: a job that returns false stays pending until
            // JobFinished, whereas Android treats false as finished.
            service.OnStartJob(new JobParameters(job));
        }

        internal static void Finished(JobInfo job, bool wantsReschedule)
        {
            lock (pending)
            {
                if (!pending.TryGetValue(job.Id, out var entry) || entry.Info != job)
                    return;
                pending.Remove(job.Id);
                entry.Timer.Dispose();
            }
            if (wantsReschedule || job.IntervalMillis > 0)
                new JobScheduler().Schedule(job);
        }
    }
}

namespace Android.OS
{
    public class PersistableBundle : Java.Lang.Object
    {
        private readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void PutBoolean(string key, bool value) => values[key] = value;

        public bool GetBoolean(string key, bool defaultValue) => values.TryGetValue(key, out var v) ? v : defaultValue;
    }

    /// <summary>RunInBackground on the thread pool; OnPostExecute or OnCancelled on the UI thread.</summary>
    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        private int state; // 0 pending, 1 running, 2 finished
        private volatile bool cancelled;

        public bool IsCancelled => cancelled;

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            if (Interlocked.CompareExchange(ref state, 1, 0) != 0)
                throw new InvalidOperationException("Cannot execute task: the task is already running or finished.");
            Task.Run(() =>
            {
                var result = RunInBackground(@params);
                OnUiThread(() =>
                {
                    state = 2;
                    if (cancelled)
                        OnCancelled();
                    else
                        OnPostExecute(result);
                });
            });
            return this;
        }

        /// <summary>False when the task had already finished.</summary>
        public bool Cancel(bool mayInterruptIfRunning)
        {
            if (Volatile.Read(ref state) == 2)
                return false;
            // mayInterruptIfRunning is ignored, so the background work is never interrupted; only
            // the choice of OnCancelled over OnPostExecute changes.
            cancelled = true;
            return true;
        }

        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result) { }

        protected virtual void OnProgressUpdate(params Java.Lang.Object[] native_values) { }

        protected virtual void OnCancelled() { }

        private static void OnUiThread(Action action)
        {
            if (Looper.MainLooper == null || !new Handler(Looper.MainLooper).Post(action))
                action();
        }
    }
}
