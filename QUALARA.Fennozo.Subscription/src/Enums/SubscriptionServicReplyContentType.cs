/*
 * Two reply format codes; XML is zero, so it is the default.
 */
namespace QUALARA.Fennozo.Subscription.Enums
{
    public  enum SubscriptionServicReplyContentType
    {
        CONTENT_TYPE_XML=0,
        CONTENT_TYPE_JSON=1
    }
}
