using System;
using System.IO;
using QUALARA.Mobile.App.Droid;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using Xamarin.Forms;

namespace QUALARA.Tests.App
{
    /// <summary>
    /// The stand-in phone with a fresh storage folder (QUALARA_DEVICE_DIR), a Dutch locale (so the
    /// culture gives the EU database region) and no network, so no server is asked (the connectivity probe, which runs
    /// anyway, goes to a closed port on this machine); Forms is started
    /// and the platform services MainActivity registers are in place.
    /// </summary>
    internal static class FreshDevice
    {
        public static string Start()
        {
            var device = Path.Combine(Path.GetTempPath(), "qualara-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(device);
            File.WriteAllText(Path.Combine(device, "device.json"), "{ \"locale\": \"nl_NL\", \"networkAccess\": \"None\" }");
            Environment.SetEnvironmentVariable("QUALARA_DEVICE_DIR", device);
            Xamarin.Forms.Platform.Android.Forms.Init(Android.App.Application.Context, null);
            DependencyService.Register<IQualaraLogManager, NLogManager>();
            DependencyService.Register<ILocalStorage, LocalStorage>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IProxyInfoProvider, ProxyInfoProvider>();
            DependencyService.Register<IDeviceInfo, DeviceInfo>();
            // The fixed addresses the app names are settings; on this phone they lead nowhere.
            Xamarin.Essentials.Preferences.Set("connectivity_check_address", "http://127.0.0.1:9/");
            Xamarin.Essentials.Preferences.Set("app_configuration_address", "http://127.0.0.1:9/");
            SystemSettings.Instance.RestoreAppSettings("nl", "NL");
            return device;
        }
    }
}
