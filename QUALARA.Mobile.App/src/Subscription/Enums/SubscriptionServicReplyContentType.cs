/*
 * Names the content formats, XML or JSON, that a subscription service reply may use.
 */
namespace QUALARA.Mobile.App.Subscription.Enums
{
    public enum SubscriptionServicReplyContentType
    {
        CONTENT_TYPE_XML,
        CONTENT_TYPE_JSON
    }
}
