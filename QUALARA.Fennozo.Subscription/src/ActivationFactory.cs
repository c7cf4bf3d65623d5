/*
 * Static entry point that passes the store type, proxy and service base address to
 * ActivationMainFactory and returns the Activation it builds.
 */
using System.Net;

using QUALARA.Fennozo.Subscription.Enums;


namespace QUALARA.Fennozo.Subscription {
	public class ActivationFactory {
		public static Activation Make(ActivationInformationStoreType informationStoreType, IWebProxy webProxy, string subscriptionBaseAddress) =>
			new ActivationMainFactory().Build(informationStoreType, webProxy, subscriptionBaseAddress);
	}
}
