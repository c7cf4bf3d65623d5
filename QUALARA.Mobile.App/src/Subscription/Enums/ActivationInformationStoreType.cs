/*
 * Lists storage formats for activation information; XML is the only member.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum ActivationInformationStoreType
    {
        XML,
    };
}
