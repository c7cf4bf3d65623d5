// Stand-in for Android.Content (+ .PM, .Res) of Mono.Android: the app's Context works on the device folder
// (files under device/data/<package>/files, external storage under device/storage/...); intents that would
// open another app's screen are printed; shared preferences are JSON files in device/shared_prefs.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Newtonsoft.Json.Linq;
using StandIn;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string DownloadService = "download";
        public const string JobSchedulerService = "jobscheduler";
        public const string UserService = "user";

        private static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

        public string PackageName => DeviceFolder.PackageName;
        public Java.IO.File FilesDir => new Java.IO.File(DeviceFolder.Dir("data", PackageName, "files"));
        public Java.IO.File CacheDir => new Java.IO.File(DeviceFolder.Dir("data", PackageName, "cache"));
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        public Res.Resources Resources { get; } = new Res.Resources();
        public Context BaseContext => this;

        public Java.IO.File GetExternalFilesDir(string type) => AppFolder(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, type);

        /// <summary>The primary (emulated) volume, then the removable card when device/storage/sdcard1 exists.</summary>
        public Java.IO.File[] GetExternalFilesDirs(string type)
        {
            var dirs = new List<Java.IO.File> { GetExternalFilesDir(type) };
            if (Directory.Exists(Android.OS.Environment.RemovableStorageRoot))
                dirs.Add(AppFolder(Android.OS.Environment.RemovableStorageRoot, type));
            return dirs.ToArray();
        }

        private Java.IO.File AppFolder(string volume, string type)
        {
            var path = Path.Combine(volume, "Android", "data", PackageName, "files");
            if (!string.IsNullOrEmpty(type))
                path = Path.Combine(path, type);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    switch (name)
                    {
                        case NotificationService: service = new NotificationManager(); break;
                        case TelephonyService: service = new Android.Telephony.TelephonyManager(); break;
                        case DownloadService: service = new DownloadManager(); break;
                        case JobSchedulerService: service = new Android.App.Job.JobScheduler(); break;
                        case UserService: service = new Android.OS.UserManager(); break;
                        default: return null;
                    }
                    services[name] = service;
                }
                return service;
            }
        }

        public virtual void StartActivity(Intent intent) => Console.WriteLine($"[activity] {intent}");

        public virtual void SendBroadcast(Intent intent)
        {
            Console.WriteLine($"[broadcast] {intent}");
            Broadcasts.Send(this, intent);
        }

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Broadcasts.Register(receiver, filter);
            // This always returns null, whereas Android returns the current sticky broadcast that
            // matches the filter, if there is one.
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver) => Broadcasts.Unregister(receiver);

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(DeviceFolder.SharedPreferencesFile(name));

        private sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
        {
            private readonly string file;

            public SharedPreferences(string file) => this.file = file;

            public bool GetBoolean(string key, bool defValue)
            {
                // A stored value of another type gives defValue here, whereas Android's getBoolean
                // throws ClassCastException for it; the file is also read again on every call.
                var token = File.Exists(file) ? JObject.Parse(File.ReadAllText(file))[key] : null;
                return token != null && token.Type == JTokenType.Boolean ? (bool)token : defValue;
            }
        }
    }

    public interface ISharedPreferences : IDisposable
    {
        bool GetBoolean(string key, bool defValue);
    }

    public class ContentResolver : Java.Lang.Object { }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Java.Lang.Class cls)
        {
            PackageName = context.PackageName;
            // ClassName holds the .NET assembly-qualified type name, which JobScheduler.Schedule
            // resolves with Type.GetType; Android stores the Java class name here.
            ClassName = cls.Type.AssemblyQualifiedName;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object
    {
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action) => Action = action;

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; }
        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }
        public Android.Net.Uri Data { get; private set; }

        public Android.OS.Bundle Extras
        {
            get
            {
                // With no extras this gives an empty bundle, whereas Android's getExtras gives
                // null.
                var bundle = new Android.OS.Bundle();
                foreach (var e in extras)
                {
                    if (e.Value is bool b) bundle.PutBoolean(e.Key, b);
                    else bundle.PutString(e.Key, e.Value as string);
                }
                return bundle;
            }
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;

        public override string ToString() => $"{Action ?? Component?.FullName}{(Data != null ? " " + Data : string.Empty)}";
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    /// <summary>The app's version is device.json's "versionName" (default "1.0.0").</summary>
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Any package name gets an answer with this app's version, whereas Android throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) =>
            new PackageInfo { PackageName = packageName, VersionName = DeviceFolder.Text("versionName", "1.0.0") };
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics => new Android.Util.DisplayMetrics();
    }
}
