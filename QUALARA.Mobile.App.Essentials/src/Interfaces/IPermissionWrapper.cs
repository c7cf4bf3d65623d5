/*
 * Declares checking, requesting, and a combined check-then-request of permissions for a
 * DeviceTypes value, each answering whether access is granted.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Enum;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    public interface IPermissionWrapper
    {
        Task<bool> CheckForPermissionsAsync(DeviceTypes deviceType);
        Task<bool> AskForPermissionAsync(DeviceTypes deviceType);
        Task<bool> CheckAndAskPermission(DeviceTypes deviceTypes);
    }
}
