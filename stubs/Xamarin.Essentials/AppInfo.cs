// Stand-in for Xamarin.Essentials.AppInfo: the package name is device.json's "packageName"; the app's
// settings page is the console line the stand-in prints.
using System;
using StandIn;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => DeviceFolder.PackageName;

        public static void ShowSettingsUI() => Console.WriteLine($"[settings] app settings of {PackageName}");
    }
}
