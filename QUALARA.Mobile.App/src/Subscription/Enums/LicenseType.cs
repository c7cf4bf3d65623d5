/*
 * Classifies a license as single-seat or site; UNKNOWN is the zero default.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum LicenseType
    {
        UNKNOWN,
        SINGLESEAT,
        SITE
    }
}
