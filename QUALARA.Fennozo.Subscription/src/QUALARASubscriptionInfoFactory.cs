/*
 * Builds a QUALARASubscriptionInfo backed by an XML reader and writer. Both share the given
 * settings and one HashLibrary instance.
 */
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	internal class QUALARASubscriptionInfoFactory : ISubscriptionInfoFactory {
		public SubscriptionInfo Build(ISubscriptionInfoSettings settings) {
			ActivationInformationStoreType informationStoreType = settings.GetInformationStoreType();
			ISubscriptionInfoWriter writer = null;

			IHashLibrary hashLibrary = new HashLibrary();
			var xmlReader = new SubscriptionInfoXMLReader(settings , hashLibrary);
			writer = new SubscriptionInfoXMLWriter(settings, hashLibrary);

			SubscriptionInfo subscriptionInfo = new QUALARASubscriptionInfo(xmlReader, writer);
			return subscriptionInfo;
		}
	}
}
