using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
    /// <summary>
    /// Provides an abstraction for the subscription info settings.
    /// </summary>
    public interface ISubscriptionInfoSettings {
        /// <summary>
        /// Gets the type of storage where a subscription info object is going to be persisted.
        /// </summary>
        ActivationInformationStoreType GetInformationStoreType();

        /// <summary>
        /// Sets the directory where the subscription file is going to be persisted.
        /// </summary>
        void SetInfoSettings(string directory);
    }  
}
