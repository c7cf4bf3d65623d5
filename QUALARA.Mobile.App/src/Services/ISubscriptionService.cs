/*
 * Declares the app's licensing service: activating demo or licensed products, renewing, resetting,
 * and checking license validity and extranet status, with most operations returning tasks.
 * QualaraActivation exposes the underlying IActivation that holds the subscription details, and
 * SubscriptionChanged lets listeners react when the subscription changes. Several operations take
 * an optional IProgress<ProgressStatus>, so callers can report progress or pass nothing.
 */
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Subscription;
using QUALARA.Mobile.App.Subscription.Enums;
using QUALARA.Fennozo.Globals.Enums;
using System.Collections.Specialized;

namespace QUALARA.Mobile.App.Services
{
    public interface ISubscriptionService
    {
        bool RequireActivation { get; }
        IActivation QualaraActivation { get; }
        event EventHandler SubscriptionChanged;

        void OnSubscriptionChanged();
        Task ActivateDemoProduct(QUALARAProduct qualaraProduct);
        /// <summary>
        /// Leaving product as QUALARAProduct.QUALARANone keeps the default; progressStatus may be null.
        /// </summary>
        Task<int> ActivateOnline(string licenseCode, QUALARAProduct product = QUALARAProduct.QUALARANone, IProgress<ProgressStatus> progressStatus = null);
        Task CheckAndUpdateExtranetStatus();
        ActivationInformation GenerateActivationInformation(string licenseCode, QUALARAProduct qualaraProduct, DateTime endDateOfSubscription, QUALARABuildType buildType, string deviceID = "");
        Task<int> GetGracePeriodDaysLeft();
        /// <summary>
        /// The name is fully qualified, which pins the result to the LicenseValidity enum in
        /// Subscription.Enums whatever the other using directives bring in.
        /// </summary>
        Task<QUALARA.Mobile.App.Subscription.Enums.LicenseValidity> GetLicenseValidityAsync();
        Task<IActivation> InitialiseActivationObject();
        Task<bool> IsLicenseValid();
        Task<int> ProcessActivationByUri(NameValueCollection queryDictionary);
        Task<int> RenewOnline();
        Task<int> RenewSingleSeatOnlineAsync();
        Task<int> ResetOnline();
        void SetQualaraEditionSpecificSettings();
        Task<int> TryAutoLicenseRenewalAsync(IProgress<ProgressStatus> progressStatus = null);
        Task<int> UpdateExtranetInfoIfOutdated(IProgress<ProgressStatus> progressStatus = null, bool timeRestriction = true);
        Task<int> UpdateFennozoExtranet();
        Task<int> UpdateOnline();
        Task VerifyDeviceId();
        Task<QUALARAProduct> GetQUALARAProduct();
    }
}
