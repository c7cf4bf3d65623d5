/*
 * Identifies platforms; IOS is 3 implicitly, no member takes 4, and the last two are pinned to 5
 * and 6.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum PlatformOS
    {
        UNKNOWN,
        WINDOWS,
        ANDROID,
        IOS,
        WINDOWS_NEWER = 5,
        ONLINE = 6
    }
}
