/*
 * Checks and requests runtime permissions for phone, camera, storage, overlay and notification
 * access, and returns true only when access ends up granted. CheckAndAskPermission first reads the
 * current status and prompts only when that status is not granted. When the user refuses phone or
 * camera access, the refusal is logged as an analytics event, explained in an alert on the main
 * page, and followed by opening the app settings screen. The Android overlay permission goes
 * through the injected IOverlayPermission instead of the Permissions API; on other platforms it is
 * logged as an error and treated as denied.
 */
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace QUALARA.Mobile.App.Essentials;

public class PermissionsWrapper : IPermissionWrapper
{
    /// <summary>
    /// Supplies the overlay status and the overlay request, and is used by both the check path and
    /// the request path.
    /// </summary>
    private readonly IOverlayPermission _overlayPermission;

    public PermissionsWrapper(IOverlayPermission overlayPermission)
    {
        _overlayPermission = overlayPermission;
    }

    /// <summary>
    /// Prompts for the permission tied to deviceType and returns whether it was granted. Refusal
    /// paths break out of the switch and fall through to the final false.
    /// </summary>
    public async Task<bool> AskForPermissionAsync(QUALARA.Mobile.App.Essentials.Enum.DeviceTypes deviceType)
    {
        switch (deviceType)
        {
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Phone:
                {
                    var result = await Permissions.RequestAsync<Permissions.Phone>();

                    if (result != PermissionStatus.Granted)
                    {
                        Analytics.TrackEvent("Phone permission DENIED by user");

                        // The alert is awaited, so the settings screen opens only after the user
                        // dismisses it. Application.Current and its MainPage must be set here, or
                        // this line throws.
                        await Application.Current!.MainPage!.DisplayAlert(
                            ResourceMobile.PHONE_PERMISSON_NEEDED_TO_FUNCTION, ResourceMobile.PLEASE_GRANT_PHONE_PERMISSION + Environment.NewLine + ResourceMobile.GRANT_PHONE_PERMISSION_AND_RESTART, ResourceMobile.OK);

                        AppInfo.ShowSettingsUI();
                    }
                    else
                    {
                        return true;
                    }
                    break;
                }
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Camera:
                {
                    var result = await Permissions.RequestAsync<Permissions.Camera>();

                    if (result != PermissionStatus.Granted)
                    {
                        Analytics.TrackEvent("Camera permission DENIED by user");

                        await Application.Current!.MainPage!.DisplayAlert(
                            ResourceMobile.CAMERA_PERMISSON_NEEDED_TO_FUNCTION, ResourceMobile.PLEASE_GRANT_CAMERA_PERMISSION, ResourceMobile.OK);

                        AppInfo.ShowSettingsUI();
                    }
                    else
                    {
                        return true;
                    }
                    break;
                }
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Storage:
                {
                    // Read and write are requested one after the other, and both must be granted.
                    // Unlike phone and camera, a refusal here shows no alert and opens no
                    // settings.
                    var resultRead = await Permissions.RequestAsync<Permissions.StorageRead>();
                    var resultWrite = await Permissions.RequestAsync<Permissions.StorageWrite>();
                    return resultRead == PermissionStatus.Granted && resultWrite == PermissionStatus.Granted;
                }
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.AndroidOverlay:
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    // Checks the status first, so an overlay permission that is already granted
                    // skips the request.
                    var hasPermission = await this.CheckForPermissionsAsync(Enum.DeviceTypes.AndroidOverlay);

                    if (!hasPermission)
                    {
                        var result = await _overlayPermission.RequestAsync();

                        if (result != PermissionStatus.Granted)
                        {
                            Analytics.TrackEvent("Overlay permission DENIED by user");
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // Logged as a non-fatal error instead of being thrown, so callers on other
                    // platforms just receive false.
                    Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, "Android overlay permission requisted on non-Android device"));
                    return false; // Hack to prevent crash on non-Android devices
                }
                break;
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.PostNotifications:
                var postNotificationsResult = await Permissions.RequestAsync<Permissions.PostNotifications>();
                return postNotificationsResult == PermissionStatus.Granted;
            default:
                // Unhandled values are reported and treated as denied here, whereas
                // CheckForPermissionsAsync throws for them.
                Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType));
                return false;
        }

        return false;
    }

    /// <summary>
    /// The || short-circuits, so the request runs only when the check returns false, and a
    /// permission that is already granted never prompts the user. For an unhandled deviceTypes
    /// value the check throws before any request is made.
    /// </summary>
    public async Task<bool> CheckAndAskPermission(QUALARA.Mobile.App.Essentials.Enum.DeviceTypes deviceTypes)
    {
        return (await CheckForPermissionsAsync(deviceTypes) || await AskForPermissionAsync(deviceTypes));
    }

    /// <summary>
    /// Reads the current status without prompting. Only Granted gives true, so any other status
    /// counts as false.
    /// </summary>
    public async Task<bool> CheckForPermissionsAsync(QUALARA.Mobile.App.Essentials.Enum.DeviceTypes deviceType)
    {
        switch (deviceType)
        {
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Phone:
                var resultPhone = await Permissions.CheckStatusAsync<Permissions.Phone>();
                return resultPhone == PermissionStatus.Granted;
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Camera:
                var resultCamera = await Permissions.CheckStatusAsync<Permissions.Camera>();
                return resultCamera == PermissionStatus.Granted;
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.Storage:
                // Both statuses must be Granted, which matches the request path.
                var resultRead = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                var resultWrite = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                return resultRead == PermissionStatus.Granted && resultWrite == PermissionStatus.Granted;
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.AndroidOverlay:
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    var result = await _overlayPermission.CheckStatusAsync();

                    return result == PermissionStatus.Granted;
                }

                Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType, "Android overlay permission status requested on non-Android device"));
                return false;
            case QUALARA.Mobile.App.Essentials.Enum.DeviceTypes.PostNotifications:
                var postNotificationsResult = await Permissions.CheckStatusAsync<Permissions.PostNotifications>();
                return postNotificationsResult == PermissionStatus.Granted;
            default:
                Crashes.TrackError(new ArgumentOutOfRangeException(nameof(deviceType), deviceType));
                // Throws after logging, so callers such as CheckAndAskPermission see the
                // exception.
                throw new ArgumentOutOfRangeException(nameof(deviceType), deviceType);
        }
    }
}
