/*
 * Declares the subscription licensing contracts: an activation object that talks to a subscription
 * service, factories that build activations and subscription info, readers and writers that
 * persist that info, and a salted hashing helper. Most activation and storage operations return an
 * int code asynchronously, and IActivation can classify those codes as retry or service errors.
 */
using QUALARA.Mobile.App.Subscription.Enums;
using System.Net;

namespace QUALARA.Mobile.App.Subscription
{
    public interface IActivation
    {
        IWebProxy Proxy { get; }
        ISubscriptionInfoSettings StoreSettings { get; set; }
        SubscriptionInfo SubscriptionInfo { get; set; }
        Task<int> Activate(ActivationInformation activationInfo);
        Task<bool> ActiveExtranetStatus(ActivationInformation activationInfo);
        string CalculateRemovalCode();
        Task ForceRemoveSubscriptionInfo();
        string GenerateCompleteLicenseCode(string licenseCode);
        int GetExpirationDays();
        Task<StringResult> GetIdCode();
        Task<StringResult> GetLicenseCode();
        bool IsRetryError(int error);
        bool IsSubscriptionServiceError(int? error);
        Task<bool> IsSubscriptionServiceReachable();
        Task LoadSubscriptionInfo();
        Task<int> Renew(ActivationInformation activationInfo);
        Task<int> Reset(ActivationInformation activationInfo);
        Task<Result> ShouldActivate(string identificationCode);
        Task<int> UpdateClientInfo(ActivationInformation activationInfo);
        bool validActivationCodeFormat(string activationCode);
        bool ValidLicenseCode(string licenseCodeToValidate);
        bool WillEndWithin30Days();
    }
    public interface IActivationFactory
    {
        /// <summary>
        /// The store type picks how activation information is kept, and the proxy and base address
        /// set how the built activation reaches the subscription service.
        /// </summary>
        IActivation Build(ActivationInformationStoreType informationStoreType, IWebProxy webProxy, string subscriptionServiceBaseAddress);
    }
    public interface IHashLibrary
    {
        byte[] CreateSalt(int saltSize);
        string GetHash(string contentToHash, string base64Salt, int iterations, int hashByteSize);
        byte[] GetHash(string contentToHash, byte[] salt, int iterations, int hashByteSize);
        /// <summary>
        /// Takes the same salt, iteration count and hash size as GetHash plus the expected hash, so
        /// a check needs the exact parameters used when hashing.
        /// </summary>
        bool Valid(string contentToCompare, string base64Salt, int iterations, int hashByteSize, string base64HashContent);
        bool Valid(string contentToCompare, byte[] salt, int iterations, int hashByteSize, byte[] actualBytes);
    }
    /// <summary>
    /// Internal, so only code in this assembly can build SubscriptionInfo through it.
    /// </summary>
    internal interface ISubscriptionInfoFactory
    {
        SubscriptionInfo Build(ISubscriptionInfoSettings settings);
    }
    public interface ISubscriptionInfoReader
    {
        /// <summary>
        /// Fills the caller's SubscriptionInfo instead of returning a new one, and reports an int
        /// code.
        /// </summary>
        Task<int> ReadSubscriptionInfo(SubscriptionInfo info);
        Task<bool> SourceExist();
        Task<BoolResult> IsCompromised();
        Task<int> RemoveSubscriptionInfo();
    }
    public interface ISubscriptionInfoSettings
    {
        ActivationInformationStoreType GetInformationStoreType();
        void SetInfoSettings(string directory);
    }
    public interface ISubscriptionInfoWriter
    {
        Task<int> WriteSubscriptionInfo(SubscriptionInfo info);
    }
}
