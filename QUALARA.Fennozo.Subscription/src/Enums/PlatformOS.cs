/*
 * Numeric platform codes; UNKNOWN is zero, so it is the default value.
 */
namespace QUALARA.Fennozo.Subscription.Enums
{
    public enum PlatformOS
    {
        UNKNOWN = 0,
        WINDOWS = 1,
        ANDROID = 2,
        IOS = 3,
        /// <summary>
        /// No member has the value 4.
        /// </summary>
        WINDOWS_NEWER = 5,
        ONLINE = 6
    }
}
