// Stand-in for Xamarin.Essentials.FileSystem: the app's private folders in the device folder (the same
// folders the Android stand-in's Context.FilesDir and CacheDir give).
using StandIn;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => DeviceFolder.Dir("data", DeviceFolder.PackageName, "files");
        public static string CacheDirectory => DeviceFolder.Dir("data", DeviceFolder.PackageName, "cache");
    }
}
