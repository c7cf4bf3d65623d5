/*
 * Marks a license as active, expired or in grace; UNKNOWN is zero.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum LicenseValidity
    {
        UNKNOWN,
        ACTIVE,
        EXPIRED,
        GRACE
    }
}
