using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace QUALARA.Tests.Jobs
{
    /// <summary>
    /// Runs the phone (stubs/Host) as its own process, as a user does, on a device folder where the
    /// app has been installed before and its settings point at the replacement servers.
    /// </summary>
    internal static class HostProcess
    {
        public static string Device(string servers, JObject deviceJson = null, JObject prefs = null)
        {
            var dir = Path.Combine(Path.GetTempPath(), "qualara-job-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data", "com.fennozo.qualara", "files", "Data"));
            Directory.CreateDirectory(Path.Combine(dir, "shared_prefs"));
            var settings = new JObject
            {
                ["subservice_base_address"] = servers,
                ["config_base_address"] = servers,
                ["app_configuration_address"] = servers + "/",
                ["connectivity_check_address"] = servers + "/"
            };
            settings.Merge(prefs ?? new JObject());
            File.WriteAllText(Path.Combine(dir, "shared_prefs", "com.fennozo.qualara_preferences.json"), settings.ToString());
            File.WriteAllText(Path.Combine(dir, "device.json"), (deviceJson ?? new JObject()).ToString());
            return dir;
        }
    }
}
