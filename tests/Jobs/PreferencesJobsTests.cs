using System.Threading.Tasks;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Mobile.App.Views;
using QUALARA.Tests.Views;
using Xamarin.Forms;
using Xunit;

namespace QUALARA.Tests.Jobs
{
    /// <summary>J15 preferences: a value changed on a preferences sub-page is saved and read back after a restart.</summary>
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
    }
}
