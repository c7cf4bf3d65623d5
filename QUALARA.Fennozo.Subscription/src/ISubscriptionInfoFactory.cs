using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Fennozo.Subscription {
    /// <summary>
    /// Provides a factory to create a subscription info object
    /// </summary>
    internal interface ISubscriptionInfoFactory {
        /// <summary>
        /// It creates a subscription info object depending on the dependencies provided.
        /// </summary>
        SubscriptionInfo Build(ISubscriptionInfoSettings settings);
    }
}
