using QUALARA.Mobile.App.Subscription.Enums;

namespace QUALARA.Mobile.App.Subscription
{
    /// <summary>
    /// Factory class for building SubscriptionInfo objects
    /// </summary>
    class QUALARASubscriptionInfoFactory : ISubscriptionInfoFactory
    {
        /// <summary>
        /// Primarily this class creates the required parser and writer instances based on the settings provided
        /// then it calls the constructor of the Subscriptionino
        /// </summary>
        public SubscriptionInfo Build(ISubscriptionInfoSettings settings)
        {
            // The store type is read but not used; reader and writer are always XML.
            ActivationInformationStoreType source = settings.GetInformationStoreType();
            ISubscriptionInfoWriter infoWriter = null;
            // Reader and writer share one HashLibrary, so both use the same random source.
            IHashLibrary cryptoLibrary = new HashLibrary();

            SubscriptionInfoXMLReader infoReader = new SubscriptionInfoXMLReader(settings, cryptoLibrary);

            infoWriter = new SubscriptionInfoXMLWriter(settings, cryptoLibrary);

            return new QUALARASubscriptionInfo(infoReader, infoWriter);

        }
    }
}
