// Stand-in helper (no real counterpart), shared by the Xamarin.Essentials and Android stand-ins: the phone's
// storage is a folder (env var QUALARA_DEVICE_DIR, default ./device); device.json in it holds the answers the
// phone would give (permissions, network, build values, system properties...). Missing entries use defaults.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    internal static class DeviceFolder
    {
        public static string Root
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("QUALARA_DEVICE_DIR");
                dir = Path.GetFullPath(string.IsNullOrWhiteSpace(dir) ? "device" : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>A folder under the device folder, created when missing.</summary>
        public static string Dir(params string[] parts)
        {
            var path = Path.Combine(new[] { Root }.Concat(parts).ToArray());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A value of device.json by JSON path, or null.</summary>
        public static JToken Setting(string path)
        {
            var file = Path.Combine(Root, "device.json");
            if (!File.Exists(file))
                return null;
            try
            {
                var token = JObject.Parse(File.ReadAllText(file)).SelectToken(path);
                return token == null || token.Type == JTokenType.Null ? null : token;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Text(string path, string defaultValue) => Setting(path)?.ToString() ?? defaultValue;

        public static T Value<T>(string path, T defaultValue)
        {
            var token = Setting(path);
            return token == null ? defaultValue : token.ToObject<T>();
        }

        public static string PackageName => Text("packageName", "com.fennozo.qualara");

        /// <summary>The file behind a SharedPreferences store of that name.</summary>
        public static string SharedPreferencesFile(string name) => Path.Combine(Dir("shared_prefs"), name + ".json");
    }
}
