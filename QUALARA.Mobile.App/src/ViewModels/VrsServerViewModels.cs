/*
 * Settings pages for the Belgian and German VRS servers, built on CustomServerViewModel. The
 * constructor fixes the country, server type and title. onAppearing copies the address, port,
 * username and password from SystemSettings only while Initialized is false, so edits survive when
 * the page reappears. saveCustomServerSettings writes the four values back, persists them, clears
 * Initialized so the next appearance reloads, and can pop the page. The two classes differ only in
 * which settings and title they use.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// The Belgian VRS server settings, stored in SystemSettings.
    /// </summary>
    public class VrsBelgiumViewModel : CustomServerViewModel
    {
        public VrsBelgiumViewModel() : base()
        {
            _customServerCountry = QUALARACountry.CNTR_BEL;
            _customServerType = QUALARAServerType.VRS;
            Title = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL;
        }

        protected override void onAppearing()
        {
            // The Initialized guard keeps unsaved edits when the page appears again, for example
            // after returning from another page.
            if (!Initialized)
            {
                BaseAddress = SystemSettings.Instance.VrsServiceBaseAddressBelgium;
                Port = SystemSettings.Instance.VrsServicePortBelgium;
                Username = SystemSettings.Instance.VrsServiceUsernameBelgium;
                Password = SystemSettings.Instance.VrsServicePasswordBelgium;
                // Modified is cleared after the four loads, so the page starts out unmodified
                // whatever those setters did.
                Modified = false;
                Initialized = true;
            }
        }

        /// <summary>
        /// Restoring defaults does nothing for this server; the fields keep their current values.
        /// </summary>
        protected override void onDefaultsettings()
        {
        }

        protected override async Task saveCustomServerSettings(bool pop = true)
        {
            SystemSettings.Instance.VrsServiceBaseAddressBelgium = BaseAddress;
            SystemSettings.Instance.VrsServicePortBelgium = Port;
            SystemSettings.Instance.VrsServiceUsernameBelgium = Username;
            SystemSettings.Instance.VrsServicePasswordBelgium = Password;
            // Persisting happens once, after all four values are assigned.
            SystemSettings.Instance.SaveSystemSettings();
            // Clearing Initialized makes the next onAppearing reload from SystemSettings.
            Initialized = false;
            Modified = false;
            // With pop false the user stays on the page; nothing runs after the pop, so resuming
            // off the UI thread has no effect here.
            if (pop)
                await Application.Current.MainPage.Navigation.PopAsync().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// The German VRS server settings, stored in SystemSettings.
    /// </summary>
    public class VrsGermanyViewModel : CustomServerViewModel
    {
        public VrsGermanyViewModel() : base()
        {
            _customServerCountry = QUALARACountry.CNTR_GER;
            _customServerType = QUALARAServerType.VRS;
            Title = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL_GERMANY;
        }

        protected override void onAppearing()
        {
            if (!Initialized)
            {
                // Same loading as the Belgian page, but from the German settings and guarded by
                // Initialized the same way.
                BaseAddress = SystemSettings.Instance.VrsServiceBaseAddressGermany;
                Port = SystemSettings.Instance.VrsServicePortGermany;
                Username = SystemSettings.Instance.VrsServiceUsernameGermany;
                Password = SystemSettings.Instance.VrsServicePasswordGermany;
                Modified = false;
                Initialized = true;
            }
        }

        protected override void onDefaultsettings()
        {
        }

        protected override async Task saveCustomServerSettings(bool pop = true)
        {
            // Same save sequence as the Belgian page: write the four values, persist, reset the
            // flags, then optionally pop.
            SystemSettings.Instance.VrsServiceBaseAddressGermany = BaseAddress;
            SystemSettings.Instance.VrsServicePortGermany = Port;
            SystemSettings.Instance.VrsServiceUsernameGermany = Username;
            SystemSettings.Instance.VrsServicePasswordGermany = Password;
            SystemSettings.Instance.SaveSystemSettings();
            Initialized = false;
            Modified = false;
            if (pop)
                await Application.Current.MainPage.Navigation.PopAsync().ConfigureAwait(false);
        }
    }
}
