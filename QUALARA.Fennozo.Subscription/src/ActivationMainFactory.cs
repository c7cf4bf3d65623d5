/*
 * Builds an Activation for the given proxy and subscription base address. It attaches an extranet
 * gateway from GatewayFactory and a new SubscriptionInfoXMLSettings, whose Directory is still
 * unset.
 */
using System.Net;

using com.fennozo.Gateway;

using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	internal class ActivationMainFactory : IActivationFactory {
		public Activation Build(ActivationInformationStoreType informationStoreType, IWebProxy webProxy, string subscriptionServiceBaseAddress) {
			Activation activation = new Activation(webProxy, subscriptionServiceBaseAddress) {
				QUALARAActivationGateway = GatewayFactory.Build(GatewayType.EXTRANET),
				StoreSettings = new SubscriptionInfoXMLSettings()
			};
			return activation;
		}
	}
}
