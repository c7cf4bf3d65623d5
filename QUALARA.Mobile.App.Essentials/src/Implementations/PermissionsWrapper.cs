/*
 * Checks and requests runtime permissions for the capabilities in DeviceTypes through
 * Xamarin.Essentials. The Android overlay permission instead goes through an IOverlayPermission
 * resolved from the Xamarin.Forms DependencyService. CheckForPermissionsAsync only reads the
 * current status, AskForPermissionAsync prompts the user, and CheckAndAskPermission chains the two
 * so a prompt appears only when access is not already granted. Phone and camera denials are logged
 * to App Center Analytics, explained in an alert and followed by opening the app settings.
 * Requests that do not apply, such as the overlay on other platforms, are reported to App Center
 * Crashes and answered with false.
 */
using System;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Enum;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Analytics = Microsoft.AppCenter.Analytics.Analytics;

namespace QUALARA.Mobile.App.Essentials.Implementations
{
    public class PermissionsWrapper : IPermissionWrapper
    {
        /// <summary>
        /// Returns true only when the requested permission ends up granted; each phone, camera and
        /// overlay denial breaks out of the switch and reaches the final false.
        /// </summary>
        public async Task<bool> AskForPermissionAsync(DeviceTypes deviceType)
        {
            switch (deviceType)
            {
                case DeviceTypes.Phone:
                    var phoneStatus = await Permissions.RequestAsync<Permissions.Phone>();
                    if (phoneStatus != PermissionStatus.Granted)
                    {
                        // Notify user permission was denied
                        Analytics.TrackEvent("Phone permission DENIED by user");
                        // The alert is awaited before ShowSettingsUI, so settings open only after
                        // the user dismisses it; Application.Current.MainPage must already be set
                        // when this runs.
                        await Application.Current.MainPage.DisplayAlert(ResourceMobile.PHONE_PERMISSON_NEEDED_TO_FUNCTION,
                            ResourceMobile.PLEASE_GRANT_PHONE_PERMISSION + Environment.NewLine + ResourceMobile.GRANT_PHONE_PERMISSION_AND_RESTART, ResourceMobile.OK);
                        // Opening settings does not wait for the user's choice, so this call still
                        // returns false and the caller has to check again later.
                        AppInfo.ShowSettingsUI();
                    }
                    else
                        return true;

                    break;
                case DeviceTypes.Camera:
                    var cameraStatus = await Permissions.RequestAsync<Permissions.Camera>();
                    if (cameraStatus != PermissionStatus.Granted)
                    {
                        // Notify user permission was denied
                        Analytics.TrackEvent("Camera permission DENIED by user");
                        await Application.Current.MainPage.DisplayAlert(ResourceMobile.CAMERA_PERMISSON_NEEDED_TO_FUNCTION,
                            ResourceMobile.PLEASE_GRANT_CAMERA_PERMISSION, ResourceMobile.OK);
                        AppInfo.ShowSettingsUI();
                    }
                    else
                        return true;

                    break;
                case DeviceTypes.Storage:
                    // Read and write are requested one after the other and both must be granted; a
                    // storage denial shows no alert and opens no settings.
                    var resultRead = await Permissions.RequestAsync<Permissions.StorageRead>();
                    var resultWrite = await Permissions.RequestAsync<Permissions.StorageWrite>();
                    return resultRead == PermissionStatus.Granted
                           && resultWrite == PermissionStatus.Granted;

                case DeviceTypes.AndroidOverlay:
                    // On any platform other than Android, the request is reported as an error
                    // instead of being attempted.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // Check status directly, so we don't show a rationale unnecessarily
                        var result = await CheckForPermissionsAsync(DeviceTypes.AndroidOverlay);
                        if (!result)
                        {
                            // Required runtime check
                            var permission = DependencyService.Get<IOverlayPermission>(DependencyFetchTarget.GlobalInstance);
                            // Unlike the phone and camera branches, an overlay denial is only
                            // logged; no alert or settings page follows.
                            var permissionStatus = await permission.RequestAsync();

                            if (permissionStatus == PermissionStatus.Granted)
                                return true;

                            // Notify user permission was denied
                            Analytics.TrackEvent("Overlay permission DENIED by user");
                        }
                        else return true;
                    }
                    else
                    {
                        // The error is tracked rather than thrown, so callers only see false.
                        Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, "Android overlay permission requisted on non-Android device"));
                        return false;
                    }

                    break;
                default:
                    // Unknown enum values, such as a cast integer, are tracked and answered with
                    // false here, whereas CheckForPermissionsAsync throws for the same input.
                    Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, null));
                    return false;
            }

            return false;
        }

        public async Task<bool> CheckAndAskPermission(DeviceTypes deviceTypes)
        {
            // The || short-circuits, so no prompt is shown when the check already succeeds. For
            // example, an overlay request on iOS fails the check and then the request, reports two
            // errors and returns false.
            return await CheckForPermissionsAsync(deviceTypes) || await AskForPermissionAsync(deviceTypes);
        }

        /// <summary>
        /// Reads the current status without prompting and returns true only when every permission
        /// behind the device type is granted.
        /// </summary>
        public async Task<bool> CheckForPermissionsAsync(DeviceTypes deviceType)
        {
            switch (deviceType)
            {
                case DeviceTypes.Phone:
                    var checkStatusPhone = Permissions.CheckStatusAsync<Permissions.Phone>();
                    return await checkStatusPhone == PermissionStatus.Granted;
                case DeviceTypes.Camera:
                    var checkStatusCamera = Permissions.CheckStatusAsync<Permissions.Camera>();
                    return await checkStatusCamera == PermissionStatus.Granted;
                case DeviceTypes.Storage:
                    var checkResultRead = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                    var checkResultWrite = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                    return checkResultRead == PermissionStatus.Granted
                           && checkResultWrite == PermissionStatus.Granted;
                case DeviceTypes.AndroidOverlay:
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // Required runtime check
                        var permission = DependencyService.Get<IOverlayPermission>(DependencyFetchTarget.GlobalInstance);
                        var result = await permission.CheckStatusAsync();
                        return result == PermissionStatus.Granted;
                    }
                    else
                    {
                        Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, "Android overlay permission status requested on non-Android device"));
                        return false;
                    }
                default:
                    Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, null));
                    // The value is sent to App Center before being thrown, so it is recorded even
                    // if a caller catches it; through CheckAndAskPermission the throw happens
                    // before any prompt.
                    throw new ArgumentOutOfRangeException(nameof(deviceType), deviceType, null);
            }
        }
    }
}
