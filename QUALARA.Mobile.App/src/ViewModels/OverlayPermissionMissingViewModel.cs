/*
 * Offers three follow-up choices when the overlay permission is missing: open the Android
 * permission prompt, turn off auto-start at startup, or cancel. The view sets
 * SelectedFollowUpAction, and ActionTappedCommand runs OnActionSelected, which performs the chosen
 * action and then pops the current page. The constructor requires the permission wrapper.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Xamarin.Forms;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Essentials.Enum;

using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.ViewModels
{
    public class OverlayPermissionMissingViewModel : ViewModelBase
    {
        /// <summary>
        /// This collaborator is required; the constructor throws ArgumentNullException when it is
        /// null.
        /// </summary>
        private IPermissionWrapper _permissionWrapper;
        private ObservableCollection<QUALARAMissingPermissionAction> _followUpActions;
        private QUALARAMissingPermissionAction _selectedFollowUpAction;

        public ObservableCollection<QUALARAMissingPermissionAction> FollowUpActions
        {
            get
            {
                return this._followUpActions;
            }

            set
            {
                if (this._followUpActions != value)
                {
                    // Set with broadcast false raises PropertyChanged but sends no messenger
                    // broadcast.
                    Set(ref _followUpActions, value, false);
                }
            }
        }

        public QUALARAMissingPermissionAction SelectedFollowUpAction
        {
            get
            {
                return this._selectedFollowUpAction;
            }

            set
            {
                if (value != this._selectedFollowUpAction)
                {
                    Set(ref _selectedFollowUpAction, value, false);
                }
            }
        }

        public RelayCommand ActionTappedCommand { get; }

        public OverlayPermissionMissingViewModel(IPermissionWrapper permissionWrapper)
        {
            this._permissionWrapper = permissionWrapper ?? throw new ArgumentNullException(nameof(permissionWrapper));
            // This fixed list is built once, and each entry pairs an action with its localized
            // title and description.
            this.FollowUpActions = new ObservableCollection<QUALARAMissingPermissionAction>()
            {
                new QUALARAMissingPermissionAction()
                {
                    Action = MissingPermissionAction.GoToAndroidPermissions,
                    Title = ResourceMobile.PERMISSION_OVERLAY_ANDROID_PERMISSION,
                    Description = ResourceMobile.PERMISSION_OVERLAY_ANDROID_INFO
                },
                new QUALARAMissingPermissionAction()
                {
                    Action = MissingPermissionAction.TurnOffSetting,
                    Title = ResourceMobile.PERMISSION_OVERLAY_TURNOFF_SETTING,
                    Description = ResourceMobile.PERMISSION_OVERLAY_TURNOFF_INFO
                },
                new QUALARAMissingPermissionAction()
                {
                    Action = MissingPermissionAction.Cancel,
                    Title = ResourceMobile.PERMISSION_OVERLAY_CANCEL,
                    Description = ResourceMobile.PERMISSION_OVERLAY_CANCEL_INFO
                }
            };

            // The command takes no parameter, so it acts on whatever SelectedFollowUpAction holds
            // when it runs.
            this.ActionTappedCommand = new RelayCommand(async() => await OnActionSelected());
        }

        public async Task OnActionSelected()
        {
            // With no selection nothing happens. Each handled action ends with NavigateBack, and
            // the permission request is awaited before navigating back.
            if (this.SelectedFollowUpAction != null)
            {
                switch(this.SelectedFollowUpAction.Action)
                {
                    case MissingPermissionAction.GoToAndroidPermissions:
                        await OpenAndroidPermissions();
                        NavigateBack();
                        break;
                    case MissingPermissionAction.TurnOffSetting:
                        TurnOffAutoStart();
                        NavigateBack();
                        break;
                    case MissingPermissionAction.Cancel:
                        NavigateBack();
                        break;
                    default:
                        break;
                }
            }
        }

        private async Task OpenAndroidPermissions()
        {
            // The permission request runs inside Task.Run on a thread-pool thread, and the outer
            // await waits for it to finish.
            await Task.Run(async () =>
            {
                   await this._permissionWrapper.AskForPermissionAsync(DeviceTypes.AndroidOverlay);
            });
        }

        private void NavigateBack()
        {
            // BeginInvokeOnMainThread queues the pop on the UI thread and returns at once, so the
            // caller finishes before navigation does.
            Device.BeginInvokeOnMainThread(async() => await Application.Current.MainPage.Navigation.PopAsync());
        }

        private void TurnOffAutoStart()
        {
            // The setting is saved before QUALARAFunctions.OnSettingsChanged is called, so the
            // change is persisted before it is announced.
            SystemSettings.Instance.AutoStartApplicationOnStartUp = false;
            SystemSettings.Instance.SaveSystemSettings();
            QUALARAFunctions.OnSettingsChanged();
        }
    }
}
