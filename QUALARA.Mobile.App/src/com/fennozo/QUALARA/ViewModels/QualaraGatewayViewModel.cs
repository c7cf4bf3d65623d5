/*
 * Loads the gateway settings from SystemSettings into the base view model when the page first
 * appears. It fills in fixed defaults on request, writes the values back and saves them, then
 * closes the page. The Initialized and Modified flags control when the values are reloaded and
 * mark edits as unsaved.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.ViewModels;
using FennozoRes = QUALARA.Fennozo.Resources.Mobile.ResourceMobile;
using System;
using System.Threading.Tasks;

using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;

using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Services.FennozoOcrApi;

using Xamarin.Forms;


namespace com.fennozo.QUALARA.ViewModels
{
    /// <summary>
    /// Settings page for the gateway server. It is fixed to UK and QUALARA_GATEWAY, and its values are
    /// stored in SystemSettings.
    /// </summary>
    public class QualaraGatewayViewModel : CustomServerViewModel
    {
        public QualaraGatewayViewModel() : base()
        {
            // Country and server type are fixed here and cannot be chosen on this page.
            _customServerCountry = QUALARACountry.CNTR_UK;
            _customServerType = QUALARAServerType.QUALARA_GATEWAY;
            Title = FennozoRes.SETTINGS_USE_QUALARA_GATEWAY_LABEL;
            ShowDefaultSettingsButton = true;
        }

        protected override void onAppearing()
        {
            // The values are loaded only once per edit session, so unsaved edits survive when the
            // page reappears. Saving resets the flag.
            if (!Initialized)
            {
                BaseAddress = SystemSettings.Instance.QualaraGatewayBaseAddress;
                Port = SystemSettings.Instance.QualaraGatewayPort;
                Username = SystemSettings.Instance.QualaraGatewayUsername;
                Password = SystemSettings.Instance.QualaraGatewayPassword;
                // Loading the stored values counts as unmodified.
                Modified = false;
                Initialized = true;
            }
        }

        protected override void onDefaultsettings()
        {
            BaseAddress = "https://gateway.example";
            Port = 443;
            Username = "<gateway-username>";
            Password = "<gateway-password>";
            // The defaults count as unsaved changes until saveCustomServerSettings runs.
            Modified = true;
        }

        protected override async Task saveCustomServerSettings(bool pop = true)
        {
            SystemSettings.Instance.QualaraGatewayBaseAddress = BaseAddress;
            SystemSettings.Instance.QualaraGatewayPort = Port;
            SystemSettings.Instance.QualaraGatewayUsername = Username;
            SystemSettings.Instance.QualaraGatewayPassword = Password;
            SystemSettings.Instance.SaveSystemSettings();
            // Clearing Initialized makes the next appearance reload the values just saved.
            Initialized = false;
            Modified = false;


            // With pop false, the page stays open after saving.
            if (pop == true)
                await Application.Current.MainPage.Navigation.PopAsync(true).ConfigureAwait(false);
        }
    }
}
