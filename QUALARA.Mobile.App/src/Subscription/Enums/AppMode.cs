/*
 * Distinguishes demo from full app mode; unknown is the zero default.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum AppMode
    {
        APPMODE_QUALARA_UNKNOWN,
        APPMODE_QUALARA_DEMO,
        APPMODE_QUALARA_FULL
    }
}
