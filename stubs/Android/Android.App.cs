// Stand-in for Android.App of Mono.Android: the app's process (Application), its activities with the
// lifecycle the host drives through Instrumentation, notifications (printed), pending intents and the
// system DownloadManager (which holds the downloads enqueued with it: none, as the app downloads itself).
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
        NewTask = 268435456
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public class Application : Context
    {
        private static readonly Application process = new Application();

        /// <summary>The application context of the app's process.</summary>
        public static Context Context => process;
    }

    public class Activity : Context
    {
        public Android.Views.Window Window { get; } = new Android.Views.Window();
        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }
        protected internal virtual void OnNewIntent(Intent intent) { }
        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        /// <summary>
        /// The other screen (e.g. a system settings page) is printed and returns at once: the result is
        /// delivered on the UI thread as Canceled, as when the user comes back with the back key.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            StartActivity(intent);
            var looper = Looper.MainLooper;
            // When there is no main looper or the post fails, the Canceled result arrives
            // synchronously inside this call, whereas Android always delivers OnActivityResult
            // later on the main thread, after the started activity returns.
            if (looper == null || !new Handler(looper).Post(() => OnActivityResult(requestCode, Result.Canceled, null)))
                OnActivityResult(requestCode, Result.Canceled, null);
        }

        public void Finish()
        {
            IsFinishing = true;
            // This stub only sets the flag and quits the main looper, ending the host's message
            // loop; Android's Finish instead leads the activity through OnPause, OnStop and
            // OnDestroy and keeps the main looper running, since Android does not allow the main
            // looper to be quit.
            Looper.MainLooper?.Quit();
        }
    }

    /// <summary>The host's hand on an activity's lifecycle (as Android's Instrumentation).</summary>
    public static class Instrumentation
    {
        public static void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);
        public static void CallActivityOnStart(Activity activity) => activity.OnStart();
        public static void CallActivityOnResume(Activity activity)
        {
            activity.OnResume();
            ActivityManager.Resumed(true);
        }

        public static void CallActivityOnPause(Activity activity)
        {
            activity.OnPause();
            ActivityManager.Resumed(false);
        }

        public static void CallActivityOnStop(Activity activity) => activity.OnStop();
        public static void CallActivityOnDestroy(Activity activity) => activity.OnDestroy();
        public static void CallActivityOnNewIntent(Activity activity, Intent intent) => activity.OnNewIntent(intent);
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
        Immutable = 67108864
    }

    public class PendingIntent : Java.Lang.Object
    {
        public Intent Intent { get; private set; }
        public int RequestCode { get; private set; }

        /// <summary>
        /// This stub ignores the context and flags. On Android, UpdateCurrent replaces the extras
        /// of a matching pending intent that already exists, and Immutable stops its intent from
        /// being changed later.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent { Intent = intent, RequestCode = requestCode };
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    /// <summary>The notification shade is the console.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification) =>
            Console.WriteLine($"[notification {id}] {notification.Title}: {notification.Text}");
    }

    public enum DownloadStatus
    {
        Pending = 1,
        Running = 2,
        Paused = 4,
        Successful = 8,
        Failed = 16
    }

    public enum DownloadPausedReason
    {
        WaitingToRetry = 1,
        WaitingForNetwork = 2,
        QueuedForWifi = 3,
        Unknown = 4
    }

    public enum DownloadError
    {
        Unknown = 1000,
        FileError = 1001,
        UnhandledHttpCode = 1002,
        HttpDataError = 1004,
        TooManyRedirects = 1005,
        InsufficientSpace = 1006,
        DeviceNotFound = 1007,
        CannotResume = 1008,
        FileAlreadyExists = 1009
    }

    /// <summary>Nothing is ever enqueued with it, so no id is known: queries find nothing, removals remove nothing.</summary>
    public class DownloadManager : Java.Lang.Object
    {
        public const string ColumnBytesSoFar = "bytes_so_far";
        public const string ColumnTotalSizeBytes = "total_size";
        public const string ColumnReason = "reason";
        public const string ColumnStatus = "status";

        public int Remove(params long[] ids) => 0;

        public Android.Database.ICursor InvokeQuery(Query query) => new EmptyCursor();

        public class Query : Java.Lang.Object
        {
            public long[] Ids { get; private set; }

            public Query SetFilterById(params long[] ids)
            {
                Ids = ids;
                return this;
            }
        }

        private sealed class EmptyCursor : Java.Lang.Object, Android.Database.ICursor
        {
            public bool MoveToFirst() => false;
            public int GetColumnIndex(string columnName) => -1;
            public double GetDouble(int columnIndex) => throw new IndexOutOfRangeException();
            public int GetInt(int columnIndex) => throw new IndexOutOfRangeException();
            public void Close() { }
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        double GetDouble(int columnIndex);
        int GetInt(int columnIndex);
        void Close();
    }
}
