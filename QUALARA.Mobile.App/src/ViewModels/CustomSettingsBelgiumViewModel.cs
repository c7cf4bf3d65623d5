/*
 * Edits six Belgian id strings. onAppearing loads them from SystemSettings, and the setters mark
 * the page as modified. save writes them back as one XML-serialised CustomSettingsBE stored under
 * the Belgian country code. Loading goes through the setters, which set the modified flag, so
 * onAppearing clears the flag last, after every field is filled. The Save button stores the values
 * and pops the page. Leaving the page with changes asks first and saves without popping. The flag
 * is cleared after every load, save or exit, so each visit starts unmodified.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.CustomSettings;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// The Belgian custom settings (user and organisation ids sent with Belgian VRS requests),
    /// stored serialised in SystemSettings. Leaving with unsaved changes asks whether to save.
    /// </summary>
    public class CustomSettingsBelgiumViewModel : ViewModelBase
    {
        #region private members...

        private string _userNationalId;
        private string _userId;
        private string _organisationCompanyId;
        private string _organisationId;
        private string _targetOrganisationCompanyId;
        private string _targetOrganisationId;
        /// <summary>
        /// Set by any setter that receives a different value, and cleared by onAppearing, save and
        /// onDisappearing; it alone decides whether leaving the page asks to save.
        /// </summary>
        private bool _modified;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand SaveCommand { get; private set; } = null;

        public string UserNationalId
        {
            get { return _userNationalId; }
            set
            {
                // Assigning the same value neither notifies nor marks the page modified; the other
                // five setters follow the same rule.
                if (value != _userNationalId)
                {
                    _userNationalId = value;
                    RaisePropertyChanged("UserNationalId");
                    _modified = true;
                }
            }
        }

        public string UserId
        {
            get { return _userId; }
            set
            {
                if (value != _userId)
                {
                    _userId = value;
                    RaisePropertyChanged("UserId");
                    _modified = true;
                }
            }
        }

        public string OrganisationCompanyId
        {
            get { return _organisationCompanyId; }
            set
            {
                if (value != _organisationCompanyId)
                {
                    _organisationCompanyId = value;
                    RaisePropertyChanged("OrganisationCompanyId");
                    _modified = true;
                }
            }
        }

        public string OrganisationId
        {
            get { return _organisationId; }
            set
            {
                if (value != _organisationId)
                {
                    _organisationId = value;
                    RaisePropertyChanged("OrganisationId");
                    _modified = true;
                }
            }
        }

        public string TargetOrganisationCompanyId
        {
            get { return _targetOrganisationCompanyId; }
            set
            {
                if (value != _targetOrganisationCompanyId)
                {
                    _targetOrganisationCompanyId = value;
                    RaisePropertyChanged("TargetOrganisationCompanyId");
                    _modified = true;
                }
            }
        }

        public string TargetOrganisationId
        {
            get { return _targetOrganisationId; }
            set
            {
                if (value != _targetOrganisationId)
                {
                    _targetOrganisationId = value;
                    RaisePropertyChanged("TargetOrganisationId");
                    _modified = true;
                }
            }
        }

        #endregion

        public CustomSettingsBelgiumViewModel()
        {
            AppearingCommand = new RelayCommand(onAppearing);
            // RelayCommand takes a void Action, so the async methods are wrapped in async lambdas
            // to be awaited inside it.
            DisappearingCommand = new RelayCommand(async () => await onDisappearing());
            // The Save button passes true, so a completed save also leaves the page.
            SaveCommand = new RelayCommand(async () => await save(true));
        }

        private void onAppearing()
        {
            // With no stored Belgian settings a new CustomSettingsBE is used, so the fields take
            // its defaults instead of failing on null.
            var settings = SystemSettings.Instance.GetBelgiumCustomSettings() ?? new CustomSettingsBE();
            UserNationalId = settings.UserNationalId;
            UserId = settings.UserId;
            OrganisationCompanyId = settings.OrganisationCompanyId;
            OrganisationId = settings.OrganisationId;
            TargetOrganisationCompanyId = settings.TargetOrganisationCompanyId;
            TargetOrganisationId = settings.TargetOrganisationId;
            // Cleared only after the six assignments, because each setter marked the page modified
            // while the stored values were loaded.
            _modified = false;
        }

        private async Task onDisappearing()
        {
            // The dialog is shown only when something changed; answering No skips the save, and
            // the edited values stay in the properties until the next onAppearing reloads the
            // stored ones.
            if (_modified && await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_UNSAVED_SETTINGS, ResourceMobile.MSG_SAVE_SETTINGS, ResourceMobile.YES, ResourceMobile.NO))
            {
                // false: the page is already leaving, so a second pop must not happen here.
                await save(false);
            }
            // Cleared whatever the answer, so a declined save is not asked about again.
            _modified = false;
        }

        private async Task save(bool pop)
        {
            // A new settings object is built from the current property values, not from the one
            // loaded in onAppearing.
            var settings = new CustomSettingsBE
            {
                UserNationalId = UserNationalId,
                UserId = UserId,
                OrganisationCompanyId = OrganisationCompanyId,
                OrganisationId = OrganisationId,
                TargetOrganisationCompanyId = TargetOrganisationCompanyId,
                TargetOrganisationId = TargetOrganisationId
            };
            SystemSettings.Instance.SaveCustomSettings(QUALARACountry.CNTR_BEL, new XmlCustomSettingsSerialiser().Serialise(settings));
            // Cleared before the pop, so the disappearing handler that leaving the page runs finds
            // nothing unsaved and shows no dialog.
            _modified = false;
            if (pop)
                await Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
