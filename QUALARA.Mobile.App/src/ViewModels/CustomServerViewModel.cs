/*
 * Keeps the edit state of a server settings page across its appearing and disappearing commands.
 * The four commands forward to hooks that subclasses supply, and the setters of BaseAddress, Port,
 * Username and Password raise change notification and set Modified only when the value really
 * differs. When the page disappears, Modified decides whether a yes/no alert offers to save, and
 * afterwards Modified and Initialized are both cleared whatever the answer. Subclasses read
 * Initialized in their appearing hook and clear Modified once values are loaded or saved.
 */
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
        #region protected members...

        /// <summary>
        /// Country and server kind of the page, set by subclasses; this base class never reads them
        /// itself.
        /// </summary>
        protected QUALARACountry _customServerCountry;
        protected QUALARAServerType _customServerType;

        #endregion

        #region private members...

        private string _title = string.Empty;
        private string _baseAddress = string.Empty;
        /// <summary>
        /// Held as a ushort, so the port can only be 0 to 65535.
        /// </summary>
        private ushort _port;
        private string _username = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// Backs ShowDefaultSettingsButton; the base class never sets it, so it stays false unless
        /// a subclass changes it.
        /// </summary>
        private bool _showDefaultSettingsButton;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand SaveCommand { get; private set; } = null;
        public RelayCommand SetDefaultsCommand { get; private set; } = null;

        /// <summary>Set when a value is edited, cleared when loaded or saved.</summary>
        public bool Modified { get; set; }

        /// <summary>Set once the values are loaded, so reappearing keeps unsaved edits.</summary>
        public bool Initialized { get; set; }

        /// <summary>
        /// Title and ShowDefaultSettingsButton raise change notification but leave Modified alone,
        /// so changing them never leads to the save prompt.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public bool ShowDefaultSettingsButton
        {
            get { return _showDefaultSettingsButton; }
            set
            {
                if (value != _showDefaultSettingsButton)
                {
                    _showDefaultSettingsButton = value;
                    RaisePropertyChanged("ShowDefaultSettingsButton");
                }
            }
        }

        /// <summary>
        /// Setting the same value again raises nothing and leaves Modified as it was; any different
        /// value marks the page modified, even if it is later set back.
        /// </summary>
        public string BaseAddress
        {
            get { return _baseAddress; }
            set
            {
                if (value != _baseAddress)
                {
                    _baseAddress = value;
                    RaisePropertyChanged("BaseAddress");
                    Modified = true;
                }
            }
        }

        public ushort Port
        {
            get { return _port; }
            set
            {
                if (value != _port)
                {
                    _port = value;
                    RaisePropertyChanged("Port");
                    Modified = true;
                }
            }
        }

        public string Username
        {
            get { return _username; }
            set
            {
                if (value != _username)
                {
                    _username = value;
                    RaisePropertyChanged("Username");
                    Modified = true;
                }
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                    Modified = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// SaveCommand calls the save hook with pop left at true, while onDisappearing calls it
        /// with false; what pop does is up to the subclass.
        /// </summary>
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
            // The alert appears only when Modified is true; Yes saves without popping, while No or
            // an unmodified page skips saving.
            if (Modified && await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_UNSAVED_SETTINGS, ResourceMobile.MSG_SAVE_SETTINGS, ResourceMobile.YES, ResourceMobile.NO))
            {
                await saveCustomServerSettings(false);
            }

            // Unsaved edits are dropped: the next appearance loads the stored values again.
            Modified = false;
            // Cleared even after the save above ran, so both answers leave the view model
            // uninitialized.
            Initialized = false;
        }
    }
}
