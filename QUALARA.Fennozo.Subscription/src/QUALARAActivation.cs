/*
 * Declares the activation operations the application calls: activate, renew, reset, load and
 * remove the stored subscription, calculate license, removal and identification codes, and query
 * the gateway and subscription service. It also declares an internal factory that builds the
 * concrete Activation. Activate, Renew, Reset, UpdateClientInfo and LoadSubscriptionInfo return
 * Task<int>, in the same integer error-code style as the subscription XML reader and writer.
 */
using QUALARA.Fennozo.Globals.Enums;
using com.fennozo.Gateway;
using QUALARA.Fennozo.Subscription.Enums;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using QUALARA.Fennozo.Globals;
using System.Net.Http;

namespace QUALARA.Fennozo.Subscription {
    public interface IActivation {

        IWebProxy Proxy { get; }

        ProxyGateway QUALARAActivationGateway { get; }

        /// <summary>
        /// The settings that say where the subscription file is stored, the same abstraction the
        /// XML reader and writer receive.
        /// </summary>
        ISubscriptionInfoSettings StoreSettings { get; }

        SubscriptionInfo SubscriptionInfo { get; }        

        Task<int> Activate(ActivationInformation activationInfo);

        Task<bool> ActiveExtranetStatus(ActivationInformation activationInfo);

        string CalculateRemovalCode();

        AuthenticationHeaderValue CreateGatewayAuthentication();

        Task ForceRemoveSubscriptionInfo();

        string GenerateCompleteLicenseCode(string licenseCode);

        int GetExpirationDays();

        Task<StringResult> GetIdCode();

        Task<StringResult> GetLicenseCode();

        bool IsRetryError(int error);

        /// <summary>
        /// Takes a nullable int, the same type as SubscriptionServiceReply.error.
        /// </summary>
        bool IsSubscriptionServiceError(int? error);

        Task<bool> IsSubscriptionServiceReachable();

        Task<int> LoadSubscriptionInfo();

        Task<int> Renew(ActivationInformation activationInfo);

        Task<int> Reset(ActivationInformation activationInfo);

        Task<Result> ShouldActivate(string identificationCode);

        Task<int> UpdateClientInfo(ActivationInformation activationInfo);

        bool validActivationCodeFormat(string activationCode);

        bool ValidLicenseCode(string licenseCodeToValidate);

        bool WillEndWithin30Days();

    }

    /// <summary>
    /// Builds an Activation from the storage type, an optional web proxy and the base address of
    /// the subscription service. ActivationInformationStoreType currently has only XML.
    /// </summary>
    internal interface IActivationFactory {
        Activation Build(ActivationInformationStoreType informationStoreType, IWebProxy webProxy, string subscriptionServiceBaseAddress);
    }
}
