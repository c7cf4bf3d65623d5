/*
 * Classifies the device form factor; UNKNOWN is the zero default.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum DeviceType
    {
        UNKNOWN,
        TABLET,
        MOBILEPHONE,
        DESKTOP
    }
}
