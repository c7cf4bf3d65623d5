/*
 * Builds an Activation from the given proxy and service base address, attaches a new
 * SubscriptionInfoXMLSettings as its store settings, then returns it.
 */
using QUALARA.Mobile.App.Subscription.Enums;
using System.Net;

namespace QUALARA.Mobile.App.Subscription
{
    public class ActivationFactory : IActivationFactory
    {
        public IActivation Build(ActivationInformationStoreType informationStoreType, IWebProxy webProxy, string subscriptionServiceBaseAddress)
        {
            IActivation activation = new Activation(webProxy, subscriptionServiceBaseAddress);
            activation.StoreSettings = new SubscriptionInfoXMLSettings();

            return activation;
        }
    }
}
