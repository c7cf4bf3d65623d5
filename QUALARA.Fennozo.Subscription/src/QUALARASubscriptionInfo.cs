/*
 * Subclasses SubscriptionInfo without adding behaviour; its constructor passes the reader and
 * writer unchanged to the base constructor.
 */
namespace QUALARA.Fennozo.Subscription
{
    public class QUALARASubscriptionInfo:SubscriptionInfo
    {
        public QUALARASubscriptionInfo(ISubscriptionInfoReader infoReader, ISubscriptionInfoWriter infoWriter):base
            (infoReader, infoWriter)
        {

        }
    }
}
