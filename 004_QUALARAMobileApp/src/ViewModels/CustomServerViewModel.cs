using System.Threading.Tasks;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Base of the server settings pages (update server, gateway, proxy, VRS servers): address,
    /// port, user name and password shown by CustomServerProperties. Subclasses load the values
    /// on appearing, fill their defaults and save them. Leaving the page with unsaved changes asks
    /// whether to save them.
    /// </summary>
    public abstract class CustomServerViewModel : ViewModelBase
    {
        protected QUALARACountry _customServerCountry;
        protected QUALARAServerType _customServerType;

        private string _title = string.Empty;
        private string _baseAddress = string.Empty;
        private ushort _port;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private bool _showDefaultSettingsButton;

        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }
        public RelayCommand SaveCommand { get; private set; }
        public RelayCommand SetDefaultsCommand { get; private set; }

        /// <summary>Set when a value is edited, cleared when loaded or saved.</summary>
        public bool Modified { get; set; }

        /// <summary>Set once the values are loaded, so reappearing keeps unsaved edits.</summary>
        public bool Initialized { get; set; }

        public string Title { get => _title; set => Set(ref _title, value); }
        public bool ShowDefaultSettingsButton { get => _showDefaultSettingsButton; set => Set(ref _showDefaultSettingsButton, value); }

        public string BaseAddress { get => _baseAddress; set { if (Set(ref _baseAddress, value)) Modified = true; } }
        public ushort Port { get => _port; set { if (Set(ref _port, value)) Modified = true; } }
        public string Username { get => _username; set { if (Set(ref _username, value)) Modified = true; } }
        public string Password { get => _password; set { if (Set(ref _password, value)) Modified = true; } }

        protected CustomServerViewModel()
        {
            AppearingCommand = new RelayCommand(onAppearing);
            DisappearingCommand = new RelayCommand(async () => await onDisappearing());
            SaveCommand = new RelayCommand(async () => await saveCustomServerSettings());
            SetDefaultsCommand = new RelayCommand(onDefaultsettings);
        }

        protected abstract void onAppearing();

        protected abstract void onDefaultsettings();

        protected abstract Task saveCustomServerSettings(bool pop = true);

        protected virtual async Task onDisappearing()
        {
            if (Modified && await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_UNSAVED_SETTINGS, ResourceMobile.MSG_SAVE_SETTINGS, ResourceMobile.YES, ResourceMobile.NO))
            {
                await saveCustomServerSettings(false);
            }

            // Unsaved edits are dropped: the next appearance loads the stored values again.
            Modified = false;
            Initialized = false;
        }
    }
}
