// Stand-in for Xamarin.Essentials.DeviceInfo / DevicePlatform: the stand-in phone is an Android device whose
// OS version is device.json's "build.release" (default "11").
using System;
using StandIn;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        DevicePlatform(string devicePlatform) => this.devicePlatform = devicePlatform;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform UWP { get; } = new DevicePlatform("UWP");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => devicePlatform == other.devicePlatform;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => devicePlatform?.GetHashCode() ?? 0;
        public override string ToString() => devicePlatform ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Always Android here, whereas Xamarin.Essentials reports the platform the app runs on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static Version Version
        {
            get
            {
                // A bare major such as "11" gives 11.0, "8.1" gives 8.1, and text that is neither
                // gives 0.0.
                var release = DeviceFolder.Text("build.release", "11");
                if (int.TryParse(release, out var major))
                    return new Version(major, 0);
                return Version.TryParse(release, out var version) ? version : new Version(0, 0);
            }
        }
    }
}
