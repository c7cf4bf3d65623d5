/*
 * Abstract holder of one device's subscription state. It hands persistence to an injected reader
 * and writer and derives licence status by comparing EndDate and ActivationDate with the device
 * clock. Load fills this object through the Reader, and Save writes it through the Writer.
 * GetLicenseStatusAsync and UpdateDaysLeftAsync both end in Save, while Remove and the source and
 * compromise checks go back to the Reader. Only the two-argument constructor sets Reader and
 * Writer, so the delegating methods need an instance built with it. DateTime.MinValue in a date
 * means not set; DaysLeft, IsInGracePeriod and UpdateDaysLeftAsync act only when both dates are
 * set.
 */
using System;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Subscription.Enums;

namespace QUALARA.Mobile.App.Subscription
{
    /// <summary>
    /// Generic container for subscription information
    /// </summary>
    public abstract class SubscriptionInfo
    {
        #region Properties

        public AppMode AppMode { get; set; }
        public LicenseType LicenseType { get; set; }
        public LicenseValidity LicenseValidity { get; set; }
        public QUALARABuildType BuildType { get; set; }
        public String LicenseCode { get; set; }
        public QUALARAProduct Product { get; set; }
        public String ActivationCode { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime ActivationDate { get; set; }
        public int RenewalCount { get; set; }
        public String DeviceID { get; set; }
        public String RemovalCode { get; set; }

        // new additions for xml-based extcrsinfo

        public long DaysLeft
        {
            // Counts whole days from now until EndDate using TimeSpan.Days, which truncates: 10
            // days 20 hours gives 10, and any moment past EndDate gives 0. If either date is unset
            // the result is 0.
            get
            {
                //because activation date is not present get it from the current time
                DateTime currentDate = DateTime.Now;
                if (EndDate != DateTime.MinValue && ActivationDate != DateTime.MinValue)
                {

                    return EndDate.Subtract(currentDate).Days > 0 ? EndDate.Subtract(currentDate).Days : 0;
                }

                return 0;
            }
        }

        public String CompanyName { get; set; }
        public String ParentLicenseCode { get; set; }
        public DateTime ParentEndDate { get; set; }
        public int ParentRenewalCount { get; set; }
        public QUALARAProduct ParentProduct { get; set; }
        public LicenseType? InternalLicenseType { get; set; }
        public bool HasPreConfig { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Call this when using the factory
        /// </summary>
        /// <param name="infoReader"></param>
        /// <param name="infoWriter"></param>
        protected SubscriptionInfo(ISubscriptionInfoReader infoReader, ISubscriptionInfoWriter infoWriter)
        {
            Reader = infoReader;
            Writer = infoWriter;
        }

        protected SubscriptionInfo()
        {
        }

        #endregion

        #region Reader and Writer

        /// <summary>
        /// Internal, with private setters, so only the constructor chooses the reader and writer.
        /// </summary>
        internal ISubscriptionInfoReader Reader { get; private set; }
        internal ISubscriptionInfoWriter Writer { get; private set; }

        #endregion




        #region Methods

        /// <summary>
        /// This method when called synchronizes the current object with subscription
        /// information persisted in the ISubscriptionInfoSettings
        ///
        /// This method is asynchronous and returns the error code of the read.
        /// </summary>
        public virtual async Task<int> Load()
        {
            // The reader writes the persisted values into this instance and returns its own error
            // code.
            return await Reader.ReadSubscriptionInfo(this);
        }

        internal virtual async Task<int> Save()
        {
            return await Writer.WriteSubscriptionInfo(this);
        }

        internal virtual async Task<int> Remove()
        {
            return await Reader.RemoveSubscriptionInfo();
        }

        internal virtual async Task<bool> SourceExist()
        {
            bool exist = await Reader.SourceExist();

            return exist;
        }

        public virtual async Task<LicenseValidity> GetLicenseStatusAsync()
        {
            // UNKNOWN only when both dates are unset. If only EndDate is unset, the next test
            // succeeds because now is after MinValue, IsInGracePeriod returns false, and the
            // result is EXPIRED.
            if (EndDate == DateTime.MinValue && ActivationDate == DateTime.MinValue)
            {
                this.LicenseValidity = LicenseValidity.UNKNOWN;
            }
            else if (DateTime.Compare(DateTime.Now, EndDate) >= 0)
            {

                // From EndDate onward the result depends on the 30-day grace window: 10 days past
                // EndDate gives GRACE, 31 days gives EXPIRED.
                if (IsInGracePeriod())
                {
                    this.LicenseValidity = LicenseValidity.GRACE;
                }
                else
                {
                    this.LicenseValidity = LicenseValidity.EXPIRED;
                }
            }
            else
            {
                this.LicenseValidity = LicenseValidity.ACTIVE;
            }

            // The computed validity is persisted through the Writer before it is returned, so
            // every status check also writes the stored info.
            await this.Save();

            return this.LicenseValidity;
        }

        internal virtual bool HasValidActivationDate()
        {
            bool validActivationDate = true;

            // DateTime.Today is midnight, so an ActivationDate later today, or on any later day,
            // makes this false. An unset ActivationDate passes.
            if (DateTime.Compare(DateTime.Today, this.ActivationDate) < 0)
            {
                validActivationDate = false;
            }

            return validActivationDate;
        }

        internal virtual async Task<int> UpdateDaysLeftAsync()
        {
            int error = 0;
            //because activation date is not present get it from the current time
            DateTime currentDate = DateTime.Now;
            long? dayLeft = null;
            // Unless both dates are set, nothing is checked or saved and 0 is returned.
            if (EndDate != DateTime.MinValue && ActivationDate != DateTime.MinValue)
            {
                // Days truncates toward zero. Thirty days and 23 hours past EndDate still gives
                // -30 and misses the 20033 branch, while 31 days past gives -31 and takes it.
                dayLeft = EndDate.Subtract(currentDate).Days;

                if (dayLeft > DaysLeft)
                {
                    //change the date of client... possibly fraud
                    error = 20032;
                }
                else if (dayLeft < -30)
                {
                    //takes 30 days to be considered a fraud
                    //The grace period should be finish at this point
                    // but is impossible to verify

                    error = 20033;
                }
                else
                {
                    // Reached only when neither check fires; the Save error code becomes the
                    // result.
                    error = await Task.Run(() =>
                    {
                        return Save();
                    });
                }
            }

            return error;
        }

        internal virtual async Task<QUALARA.Mobile.App.Subscription.BoolResult> InfoIsCompromised()
        {
            // Passes the reader's result through unchanged.
            return await Reader.IsCompromised();
        }

        #region Public methods

        public virtual bool InDemoMode()
        {
            return (AppMode == QUALARA.Mobile.App.Subscription.Enums.AppMode.APPMODE_QUALARA_DEMO) ? 
                                                                                        true
                                                                                        : false;
        }

        public virtual bool InFullMode()
        {
            return (AppMode == QUALARA.Mobile.App.Subscription.Enums.AppMode.APPMODE_QUALARA_FULL) ? 
                                                                                        true
                                                                                        : false;
        }

        public virtual bool InLiteEdition()
        {
            bool inLiteEdition = false;

            // Any product not listed, including None, leaves the result false.
            switch (this.Product)
            {
                case QUALARAProduct.QUALARA_LITE:
                case QUALARAProduct.QUALARA_LITE_RENEWAL:
                case QUALARAProduct.QUALARA_LITE_EVALUATION:
                case QUALARAProduct.QUALARA_ASPIRE:
                // The lite editions and QUALARA_ASPIRE all count as lite.
                inLiteEdition = true;
                    break;
            }

            return inLiteEdition;
        }

        

        public virtual bool IsInGracePeriod()
        {
            bool inGracePeriod = false;

            if (EndDate != DateTime.MinValue && ActivationDate != DateTime.MinValue)
            {
                DateTime currnetTime = DateTime.Now;
                // Grace runs from EndDate inclusive to EndDate plus GRACE_PERIOD_LENGTH days
                // exclusive. Before EndDate the first comparison fails, so a licence that has not
                // yet ended is never in grace.
                DateTime graceDate = EndDate.AddDays((QUALARASubscriptionConstants.GRACE_PERIOD_LENGTH));
                inGracePeriod = DateTime.Compare(currnetTime, EndDate) >= 0 && DateTime.Compare(currnetTime, graceDate) < 0;

            }

            return inGracePeriod;
        }

        #endregion

        #endregion
    }
}
