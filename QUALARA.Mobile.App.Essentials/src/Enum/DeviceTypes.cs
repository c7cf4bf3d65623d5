/*
 * Names the device capabilities whose permissions PermissionsWrapper checks and requests.
 */
namespace QUALARA.Mobile.App.Essentials.Enum
{
    public enum DeviceTypes
    {
        Phone,
        Camera,
        Storage,
        AndroidOverlay
    }
}
