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
        private string _userNationalId;
        private string _userId;
        private string _organisationCompanyId;
        private string _organisationId;
        private string _targetOrganisationCompanyId;
        private string _targetOrganisationId;
        private bool _modified;

        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }
        public RelayCommand SaveCommand { get; private set; }

        public string UserNationalId { get => _userNationalId; set { if (Set(ref _userNationalId, value)) _modified = true; } }
        public string UserId { get => _userId; set { if (Set(ref _userId, value)) _modified = true; } }
        public string OrganisationCompanyId { get => _organisationCompanyId; set { if (Set(ref _organisationCompanyId, value)) _modified = true; } }
        public string OrganisationId { get => _organisationId; set { if (Set(ref _organisationId, value)) _modified = true; } }
        public string TargetOrganisationCompanyId { get => _targetOrganisationCompanyId; set { if (Set(ref _targetOrganisationCompanyId, value)) _modified = true; } }
        public string TargetOrganisationId { get => _targetOrganisationId; set { if (Set(ref _targetOrganisationId, value)) _modified = true; } }

        public CustomSettingsBelgiumViewModel()
        {
            AppearingCommand = new RelayCommand(onAppearing);
            DisappearingCommand = new RelayCommand(async () => await onDisappearing());
            SaveCommand = new RelayCommand(async () => await save(true));
        }

        private void onAppearing()
        {
            var settings = SystemSettings.Instance.GetBelgiumCustomSettings() ?? new CustomSettingsBE();
            UserNationalId = settings.UserNationalId;
            UserId = settings.UserId;
            OrganisationCompanyId = settings.OrganisationCompanyId;
            OrganisationId = settings.OrganisationId;
            TargetOrganisationCompanyId = settings.TargetOrganisationCompanyId;
            TargetOrganisationId = settings.TargetOrganisationId;
            _modified = false;
        }

        private async Task onDisappearing()
        {
            if (_modified && await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_UNSAVED_SETTINGS, ResourceMobile.MSG_SAVE_SETTINGS, ResourceMobile.YES, ResourceMobile.NO))
            {
                await save(false);
            }
            _modified = false;
        }

        private async Task save(bool pop)
        {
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
            _modified = false;
            if (pop)
                await Application.Current.MainPage.Navigation.PopAsync();
        }
    }
}
