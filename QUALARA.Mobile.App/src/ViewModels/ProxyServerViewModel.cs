/*
 * Stores the proxy settings in app preferences under four proxy_server_* keys. onAppearing reads
 * them into the base model's fields once per Initialized cycle. saveCustomServerSettings writes
 * them back, clears Initialized so the next appearance reloads them, and leaves the page if asked
 * to.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// The proxy server settings; SystemSettings has no fields for them, so they are kept in the
    /// app's preferences under "proxy_server_*".
    /// </summary>
    public class ProxyServerViewModel : CustomServerViewModel
    {
        public ProxyServerViewModel() : base()
        {
            _customServerCountry = QUALARACountry.CNTR_OTHER;
            _customServerType = QUALARAServerType.PROXY;
            Title = (string)new TranslateExtension { Text = "SETTINGS_PROXY_SERVER_LABEL" }.ProvideValue(null);
        }

        protected override void onAppearing()
        {
            if (!Initialized)
            {
                BaseAddress = Preferences.Get("proxy_server_address", string.Empty);
                // The port is stored as an int and narrowed to ushort here; the save path widens
                // it back.
                Port = (ushort)Preferences.Get("proxy_server_port", 0);
                Username = Preferences.Get("proxy_server_username", string.Empty);
                Password = Preferences.Get("proxy_server_password", string.Empty);
                // Reset after loading so the page starts out unmodified.
                Modified = false;
                Initialized = true;
            }
        }

        /// <summary>
        /// This override is empty, so the defaults action leaves the proxy fields as they are.
        /// </summary>
        protected override void onDefaultsettings()
        {
        }

        protected override async Task saveCustomServerSettings(bool pop = true)
        {
            // Null values are saved as empty strings, which match the defaults that onAppearing
            // reads back.
            Preferences.Set("proxy_server_address", BaseAddress ?? string.Empty);
            Preferences.Set("proxy_server_port", (int)Port);
            Preferences.Set("proxy_server_username", Username ?? string.Empty);
            Preferences.Set("proxy_server_password", Password ?? string.Empty);
            Initialized = false;
            Modified = false;
            if (pop)
                await Application.Current.MainPage.Navigation.PopAsync().ConfigureAwait(false);
        }
    }
}
