namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// The operating system the app runs on.
    /// </summary>
    public enum XPlatform
    {
        UNKNOWN,
        ANDROID,
        IOS,
        WINDOWS_UWP,
        WINDOWS_81,
        WINDOWS_PHONE_81
    }
}
