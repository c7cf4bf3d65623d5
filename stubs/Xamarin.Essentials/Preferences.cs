// Stand-in for Xamarin.Essentials.Preferences: the app's default SharedPreferences ("<package>_preferences"),
// kept as a JSON file in the device folder (shared_prefs/<package>_preferences.json).
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json.Linq;
using StandIn;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object locker = new object();

        static string FilePath => DeviceFolder.SharedPreferencesFile(DeviceFolder.PackageName + "_preferences");

        static JObject Load()
        {
            var file = FilePath;
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
        }

        static T Read<T>(string key, T defaultValue)
        {
            lock (locker)
            {
                var token = Load()[key];
                return token == null || token.Type == JTokenType.Null ? defaultValue : token.ToObject<T>();
            }
        }

        static void Write(string key, JToken value)
        {
            lock (locker)
            {
                var all = Load();
                if (value == null || value.Type == JTokenType.Null)
                    all.Remove(key);
                else
                    all[key] = value;
                File.WriteAllText(FilePath, all.ToString());
            }
        }

        public static bool ContainsKey(string key)
        {
            lock (locker)
                return Load().ContainsKey(key);
        }

        public static void Remove(string key) => Write(key, null);

        public static void Clear()
        {
            lock (locker)
                File.WriteAllText(FilePath, "{}");
        }

        public static string Get(string key, string defaultValue) => Read(key, defaultValue);
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue);
        public static int Get(string key, int defaultValue) => Read(key, defaultValue);
        public static double Get(string key, double defaultValue) => Read(key, defaultValue);
        public static float Get(string key, float defaultValue) => Read(key, defaultValue);
        public static long Get(string key, long defaultValue) => Read(key, defaultValue);

        // Like Essentials, a DateTime is kept as its ToBinary value.
        public static DateTime Get(string key, DateTime defaultValue) =>
            DateTime.FromBinary(Read(key, defaultValue.ToBinary()));

        public static void Set(string key, string value) => Write(key, value);
        public static void Set(string key, bool value) => Write(key, value);
        public static void Set(string key, int value) => Write(key, value);
        public static void Set(string key, double value) => Write(key, value);
        public static void Set(string key, float value) => Write(key, value);
        public static void Set(string key, long value) => Write(key, value);
        public static void Set(string key, DateTime value) => Write(key, value.ToBinary());
    }
}
