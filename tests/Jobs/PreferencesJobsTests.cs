using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Mobile.App.Views;
using QUALARA.Tests.Views;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>Preferences: a value changed on a preferences sub-page is saved and read back after a restart.</summary>
    [Collection("DeviceFolder")]
    public class PreferencesJobsTests
    {
        [Fact(Timeout = 60000)]
        public async Task VrsBelgiumServer_SavedOnItsPage_SurvivesARestart()
        {
            ViewsFixture.Init();
            await Application.Current.MainPage.Navigation.PushAsync(new VrsServerBelgiumPage());
            var vm = ViewModelLocator.VrsBelgium;
            vm.AppearingCommand.Execute(null);
            vm.BaseAddress = "http://127.0.0.1";
            vm.Port = 5184;
            SystemSettings.Instance.ApiServicePort = 5185;

            vm.SaveCommand.Execute(null);
            await ViewsFixture.Until(() => !vm.Modified, "saved");

            // The restart: the settings read again from the stored preferences.
            SystemSettings.Instance.VrsServicePortBelgium = 0;
            SystemSettings.Instance.ApiServicePort = 0;
            SystemSettings.Instance.LoadSettings();
            Assert.Equal("http://127.0.0.1", SystemSettings.Instance.VrsServiceBaseAddressBelgium);
            Assert.Equal(5184, SystemSettings.Instance.VrsServicePortBelgium);
            Assert.Equal(5185, SystemSettings.Instance.ApiServicePort);
        }

        /// <summary>Cancel after a country change keeps what is stored: no save prompt, the stored switches on reopening.</summary>
        [Fact]
        public void CountryChanged_ThenCancel_ReopensWithTheStoredValues()
        {
            var device = StandardDemoDevice();

            // "tap Yes" answers the save prompt, should the app still ask.
            var run = DemoPhone.Run(device, Demo, "2", "tap OK", "tap options.png", "tap Preferences", "type 2 Germany", "tap Cancel", "tap Yes",
                "tap Preferences", "back");

            Assert.DoesNotContain(ResourceMobile.MSG_UNSAVED_SETTINGS, DemoPhone.Screen(run, "tap Cancel"));
            AssertReopenedWithTheStoredValues(device, run);
        }

        /// <summary>No on leaving after a country change, then reopening: the stored switches are shown.</summary>
        [Fact]
        public void CountryChanged_ThenNoOnLeaving_ReopensWithTheStoredValues()
        {
            var device = StandardDemoDevice();

            var run = DemoPhone.Run(device, Demo, "2", "tap OK", "tap options.png", "tap Preferences", "type 2 Germany", "back", "tap No",
                "tap Preferences", "back");

            Assert.DoesNotContain("nothing to tap", DemoPhone.Screen(run, "tap No"));
            AssertReopenedWithTheStoredValues(device, run);
        }

        /// <summary>Opening a sub-page with a change pending asks nothing, and the change is still there on coming back.</summary>
        [Fact]
        public void CountryChanged_ThenCustomSettingsOpened_KeepsTheChange()
        {
            var run = DemoPhone.Run(StandardDemoDevice(), Demo, "2", "tap OK", "tap options.png", "tap Preferences", "type 2 Belgium",
                "tap " + ResourceMobile.SETTINGS_CUSTOMSETTINGS_LABEL, "back");

            Assert.DoesNotContain(ResourceMobile.MSG_UNSAVED_SETTINGS, DemoPhone.Screen(run, "tap " + ResourceMobile.SETTINGS_CUSTOMSETTINGS_LABEL));
            Assert.Matches(@"\[2: [^\]]+\] Belgium", DemoPhone.Screen(run, "back"));
        }

        /// <summary>Cancel in the Standard Lite edition keeps the edition's worst case on.</summary>
        [Fact]
        public void LiteEdition_ChangeThenCancel_KeepsTheWorstCaseOn()
        {
            var run = DemoPhone.Run(StandardDemoDevice(), Demo, "1", "tap OK", "tap options.png", "tap Preferences", "type 2 Germany", "tap Cancel",
                "tap Preferences", "back");

            Assert.Matches(ResourceMobile.ResourceManager.GetString("WORST_CASE") + @" \| \[\d+: switch\] on", DemoPhone.Screen(run, "tap Preferences"));
        }

        private static readonly string Demo = "tap " + ResourceMobile.CONTINUE_DEMO;

        /// <summary>A new device (Dutch locale, the app's addresses on this machine) with QUALARA ID and OEM ID stored on; each run chooses a demo edition first.</summary>
        private static string StandardDemoDevice() =>
            HostProcess.Device("http://127.0.0.1:9", new JObject { ["locale"] = "nl_NL", ["networkAccess"] = "None" },
                new JObject { ["qualara_id_enabled"] = true, ["oem_id_enabled"] = true });

        private static void AssertReopenedWithTheStoredValues(string device, string run)
        {
            var reopened = DemoPhone.Screen(run, "tap Preferences");
            Assert.Matches(ResourceMobile.MENU_ITEM_QUALARA_ID_SELECTION + @" \| \[\d+: switch\] on", reopened);
            Assert.Matches(ResourceMobile.MENU_ITEM_OEM_ID_SELECTION + @" \| \[\d+: switch\] on", reopened);
            var stored = JObject.Parse(File.ReadAllText(Path.Combine(device, "shared_prefs", "com.fennozo.qualara_preferences.json")));
            Assert.True((bool)stored["qualara_id_enabled"]);
            Assert.True((bool)stored["oem_id_enabled"]);
        }
    }
}
