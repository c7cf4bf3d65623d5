using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>
    /// The stand-in phone (stubs/Host) run as the user runs it: its own process, commands on standard
    /// input, the screens it prints read back. Each run is one start of the app on the device folder.
    /// </summary>
    internal static class DemoPhone
    {
        /// <summary>
        /// A fresh device folder (Dutch locale, so the EU demo vehicles; no network; the addresses the
        /// app checks first at this machine) on which the app was started and the Standard demo edition
        /// chosen (Continue demo → 2 → OK); the preferences given are then stored, as the preferences
        /// page does, for the next start.
        /// </summary>
        public static string NewDevice(params (string Key, bool Value)[] preferences)
        {
            var device = HostProcess.Device("http://127.0.0.1:9", new JObject { ["locale"] = "nl_NL", ["networkAccess"] = "None" });
            var start = Run(device, "tap " + ResourceMobile.CONTINUE_DEMO, "2", "tap OK");
            Assert.Contains(ResourceMobile.MENU_ITEM_CARS_VANS, Screen(start, "tap OK"));
            Environment.SetEnvironmentVariable("QUALARA_DEVICE_DIR", device);
            foreach (var (key, value) in preferences)
                Xamarin.Essentials.Preferences.Set(key, value);
            return device;
        }

        /// <summary>Starts the phone on the device, gives it the commands, quits, and returns all it printed.</summary>
        public static string Run(string device, params string[] commands)
        {
            var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            info.Environment["QUALARA_DEVICE_DIR"] = device;
            using (var phone = Process.Start(info))
            {
                var output = phone.StandardOutput.ReadToEndAsync();
                foreach (var command in commands)
                    phone.StandardInput.WriteLine(command);
                phone.StandardInput.WriteLine("quit");
                phone.StandardInput.Close();
                Assert.True(phone.WaitForExit(240000), "the phone did not quit");
                return output.Result;
            }
        }

        /// <summary>What the phone printed after the last time it was given that command (toasts, the screen if it changed).</summary>
        public static string Screen(string transcript, string command)
        {
            var start = transcript.LastIndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(start >= 0, transcript);
            start += command.Length + 3;
            var end = transcript.IndexOf("\n> ", start, StringComparison.Ordinal);
            return end < 0 ? transcript.Substring(start) : transcript.Substring(start, end - start);
        }

        /// <summary>The HTML of the web view shown on that screen (the phone writes it to a file).</summary>
        public static string WebPage(string screen)
        {
            var match = Regex.Match(screen, @"\[web page: ([^\s\]]+)");
            Assert.True(match.Success, screen);
            return File.ReadAllText(match.Groups[1].Value);
        }
    }
}
