/*
 * Public entry point that builds a SubscriptionInfo from the given settings.
 */
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	public class SubscriptionInfoFactory {
		public static SubscriptionInfo Make(ISubscriptionInfoSettings settings) => new QUALARASubscriptionInfoFactory().Build(settings);
	}
}
