// Stand-in for Android.OS of Mono.Android: Build answers device.json's "build" values (plain defaults of an
// emulator otherwise); Environment's external storage is device/storage/emulated/0, and a removable card is
// the folder device/storage/sdcard1 when it exists; Looper/Handler are the UI thread's queue, pumped by the host.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using StandIn;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30
    }

    public static class Build
    {
        public static string Board => DeviceFolder.Text("build.board", "goldfish_x86");
        public static string Brand => DeviceFolder.Text("build.brand", "generic");
        public static string CpuAbi2 => DeviceFolder.Text("build.cpuAbi2", string.Empty);
        public static string Device => DeviceFolder.Text("build.device", "generic_x86");
        public static string Manufacturer => DeviceFolder.Text("build.manufacturer", "unknown");
        public static string Model => DeviceFolder.Text("build.model", "Android SDK built for x86");
        public static string Product => DeviceFolder.Text("build.product", "sdk_gphone_x86");

        public static class VERSION
        {
            public static string Release => DeviceFolder.Text("build.release", "11");
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)DeviceFolder.Value("build.sdkInt", 30);
        }
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public const string MediaUnmounted = "unmounted";
        public static readonly string DirectoryDownloads = "Download";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(DeviceFolder.Dir("storage", "emulated", "0"));

        internal static string RemovableStorageRoot => Path.Combine(DeviceFolder.Root, "storage", "sdcard1");

        public static string ExternalStorageState => DeviceFolder.Text("externalStorageState", MediaMounted);

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(string.IsNullOrEmpty(type) ? ExternalStorageDirectory.AbsolutePath : Path.Combine(ExternalStorageDirectory.AbsolutePath, type));

        public static string GetExternalStorageState(Java.IO.File path) =>
            IsUnder(path, RemovableStorageRoot) ? DeviceFolder.Text("removableStorageState", MediaMounted) : ExternalStorageState;

        /// <summary>
        /// Any path outside the removable folder gives false here, whereas Android throws
        /// IllegalArgumentException for a path that is not on a known storage volume.
        /// </summary>
        public static bool InvokeIsExternalStorageRemovable(Java.IO.File path) => IsUnder(path, RemovableStorageRoot);

        /// <summary>
        /// Any path outside the emulated storage folder gives false here, whereas Android throws
        /// IllegalArgumentException for a path that is not on a known storage volume.
        /// </summary>
        public static bool InvokeIsExternalStorageEmulated(Java.IO.File path) => IsUnder(path, ExternalStorageDirectory.AbsolutePath);

        private static bool IsUnder(Java.IO.File path, string root) =>
            path != null && (path.AbsolutePath + Path.DirectorySeparatorChar).StartsWith(Path.GetFullPath(root) + Path.DirectorySeparatorChar, StringComparison.Ordinal);
    }

    /// <summary>The host file system's figures for the volume holding the path, in 4 KiB blocks.</summary>
    public class StatFs : Java.Lang.Object
    {
        private const long BlockSize = 4096;
        private readonly DriveInfo drive;

        public StatFs(string path)
        {
            drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)) ?? "/");
            foreach (var d in DriveInfo.GetDrives())
                if (d.IsReady && Path.GetFullPath(path).StartsWith(d.RootDirectory.FullName, StringComparison.Ordinal) &&
                    d.RootDirectory.FullName.Length > drive.RootDirectory.FullName.Length)
                    drive = d;
        }

        public long BlockSizeLong => BlockSize;
        public long BlockCountLong => drive.TotalSize / BlockSize;
        public long AvailableBlocksLong => drive.AvailableFreeSpace / BlockSize;
        public long FreeBlocksLong => drive.TotalFreeSpace / BlockSize;
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutBoolean(string key, bool value) => values[key] = value;
        public void PutString(string key, string value) => values[key] = value;
        public bool GetBoolean(string key, bool defaultValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
    }

    public enum ParcelFileMode
    {
        ReadOnly = 268435456,
        WriteOnly = 536870912,
        ReadWrite = 805306368
    }

    /// <summary>The device's user: the stand-in runs after the user has unlocked it.</summary>
    public class UserManager : Java.Lang.Object
    {
        public bool IsUserUnlocked => true;
    }

    public class ParcelFileDescriptor : Java.Lang.Object
    {
        public string Path { get; private set; }

        /// <summary>
        /// The mode is ignored and no file descriptor is opened; only the path is kept, and Close
        /// does nothing, while Android opens a descriptor in the given mode that Close releases.
        /// </summary>
        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            if (!file.Exists())
                throw new FileNotFoundException(file.AbsolutePath);
            return new ParcelFileDescriptor { Path = file.AbsolutePath };
        }

        public void Close()
        {
        }
    }

    /// <summary>
    /// The UI thread's message queue. The host calls PrepareMainLooper on its UI thread (Forms.Init does it
    /// when nobody has), then Loop, which runs the posted work until Quit. Work posted from other threads,
    /// awaits started inside Loop, BeginInvokeOnMainThread and timers all run there.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static Looper mainLooper;
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        private Looper(Thread thread) => Thread = thread;

        public Thread Thread { get; }

        public static Looper MainLooper => mainLooper;

        /// <summary>
        /// A second call replaces the main Looper here, while Android throws IllegalStateException
        /// once the main Looper has been prepared.
        /// </summary>
        public static void PrepareMainLooper() => mainLooper = new Looper(Thread.CurrentThread);

        public static Looper MyLooper() => mainLooper != null && mainLooper.Thread == Thread.CurrentThread ? mainLooper : null;

        /// <summary>Runs the UI thread's queue until Quit.</summary>
        public static void Loop()
        {
            var looper = MyLooper() ?? throw new InvalidOperationException("No Looper; Looper.PrepareMainLooper() wasn't called on this thread.");
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(looper));
            foreach (var action in looper.queue.GetConsumingEnumerable())
                action();
        }

        /// <summary>
        /// Actions already queued still run before Loop returns, and the main Looper may quit here;
        /// Android's quit drops pending messages, and quitting the main Looper throws
        /// IllegalStateException.
        /// </summary>
        public void Quit() => queue.CompleteAdding();

        internal bool Post(Action action)
        {
            if (queue.IsAddingCompleted)
                return false;
            queue.Add(action);
            return true;
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;

            public LooperSynchronizationContext(Looper looper) => this.looper = looper;

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;

        public Handler(Looper looper) => this.looper = looper ?? throw new ArgumentNullException(nameof(looper));

        public bool Post(Action action) => looper.Post(action);
    }
}
