// Stand-in for the smaller Android namespaces of Mono.Android that 006 calls: Provider.Settings (values of
// device.json's "settings"; the Android id is made once and kept in the device folder), Net.Uri, the display
// (device.json's "display"), Window flags, WebView, Toast (printed), TelephonyManager, BluetoothAdapter and
// the Resource designer's ResourceIdManager.
using System;
using System.IO;
using System.Security.Cryptography;
using StandIn;

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        /// <summary>Drawing over other apps is allowed unless device.json says { "permissions": { "Overlay": "Denied" } }.</summary>
        public static bool CanDrawOverlays(Android.Content.Context context) =>
            string.Equals(DeviceFolder.Text("permissions.Overlay", "Granted"), "Granted", StringComparison.OrdinalIgnoreCase);

        public static class Global
        {
            public static string GetString(Android.Content.ContentResolver resolver, string name) => DeviceFolder.Text($"settings['{name}']", null);
        }

        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The Android id, like the phone's, is 16 hex digits made at first use and kept.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                var value = DeviceFolder.Text($"settings['{name}']", null);
                if (value != null || name != AndroidId)
                    return value;
                var file = Path.Combine(DeviceFolder.Root, "android_id");
                if (!File.Exists(file))
                    File.WriteAllText(file, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                return File.ReadAllText(file).Trim();
            }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string uriString;

        private Uri(string uriString) => this.uriString = uriString;

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : string.Empty));

        /// <summary>The last segment of the path, without query or fragment.</summary>
        public string LastPathSegment
        {
            get
            {
                var path = uriString.Split('#')[0].Split('?')[0];
                var schemeEnd = path.IndexOf("://", StringComparison.Ordinal);
                if (schemeEnd >= 0)
                {
                    var pathStart = path.IndexOf('/', schemeEnd + 3);
                    path = pathStart >= 0 ? path.Substring(pathStart) : string.Empty;
                }
                var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                return segments.Length > 0 ? System.Uri.UnescapeDataString(segments[segments.Length - 1]) : null;
            }
        }

        public override string ToString() => uriString;
    }
}

namespace Android.Util
{
    /// <summary>device.json's "display" (default: a 1080 x 2340 phone at 440 dpi).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels => DeviceFolder.Value("display.widthPixels", 1080);
        public int HeightPixels => DeviceFolder.Value("display.heightPixels", 2340);
        public float Xdpi => DeviceFolder.Value("display.xdpi", 440f);
        public float Ydpi => DeviceFolder.Value("display.ydpi", 440f);
        public float Density => DeviceFolder.Value("display.density", 2.75f);
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024
    }

    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
    }

    public class View : Java.Lang.Object { }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    /// <summary>Nothing is drawn: a loaded page has its address as title and no content height.</summary>
    public class WebView : Android.Views.View
    {
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient Client { get; private set; }
        public string Url { get; private set; }
        public string Title => Url ?? string.Empty;
        public int ContentHeight => 0;

        public void SetWebViewClient(WebViewClient client) => Client = client;

        public void LoadUrl(string url) => Url = url;
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>A toast is a line on the console.</summary>
    public class Toast : Java.Lang.Object
    {
        private string text;

        public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast { text = text };

        public void Show() => Console.WriteLine($"[toast] {text}");
    }
}

namespace Android.Telephony
{
    /// <summary>The IMEI is device.json's "imei"; without it reading is refused, as for normal apps since Android 10.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public string Imei => DeviceFolder.Text("imei", null) ?? throw new Java.Lang.SecurityException("getImeiForSlot: The user does not meet the requirements to access device identifiers.");
    }
}

namespace Android.Bluetooth
{
    /// <summary>The adapter exists when device.json names it ("bluetoothName").</summary>
    public class BluetoothAdapter : Java.Lang.Object
    {
        public string Name { get; private set; }

        public static BluetoothAdapter DefaultAdapter
        {
            get
            {
                var name = DeviceFolder.Text("bluetoothName", null);
                return name == null ? null : new BluetoothAdapter { Name = name };
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>The ids of the designer classes are final here; nothing to update.</summary>
        public static void UpdateIdValues() { }
    }
}
