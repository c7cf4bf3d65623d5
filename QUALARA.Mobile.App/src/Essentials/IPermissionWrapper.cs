/*
 * Checks or requests the permission for one DeviceTypes value, and CheckAndAskPermission combines
 * both; each method answers with a bool.
 */
using QUALARA.Mobile.App.Essentials.Enum;

namespace QUALARA.Mobile.App.Essentials;

public interface IPermissionWrapper
{
    Task<bool> CheckForPermissionsAsync(DeviceTypes deviceType);

    Task<bool> AskForPermissionAsync(DeviceTypes deviceType);

    Task<bool> CheckAndAskPermission(DeviceTypes deviceTypes);
}
