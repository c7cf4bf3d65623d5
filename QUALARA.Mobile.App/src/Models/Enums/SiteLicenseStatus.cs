namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// State of the site licence, stored as a number in the preferences; UNKNOWN is 0, the default.
    /// </summary>
    public enum SiteLicenseStatus
    {
        LICENSE_STATUS_UNKNOWN = 0,
        SITE_LICENCE_NOT_ACTIVATED,
        SITE_LICENCE_ACTIVATED_ONLINE,
        SITE_LICENCE_RENEWED_ONLINE
    }
}
