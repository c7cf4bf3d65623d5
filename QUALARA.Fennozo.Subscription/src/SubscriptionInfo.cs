/*
 * Holds the licence state loaded from storage and derives the remaining days, validity and
 * grace-period status from EndDate and ActivationDate. Reading, saving and removing go through the
 * Reader and Writer set by the two-argument constructor. An object made with the parameterless
 * constructor has neither, so any call to Load, Save or GetLicenseStatusAsync needs the other
 * constructor.
 */
using System;
using System.Threading.Tasks;

using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Fennozo.Subscription {
	public abstract class SubscriptionInfo {
		internal ISubscriptionInfoReader Reader { get; private set; }
		internal ISubscriptionInfoWriter Writer { get; private set; }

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

		/// <summary>
		/// Gives the whole days left until EndDate, clamped at zero. It is 0 while either date is
		/// unset. For an EndDate 2.9 days ahead, timespan.Days truncates to 2.
		/// </summary>
		public long DaysLeft {
			get {
				long result = 0;
				var today = DateTime.Now;
				if (EndDate != DateTime.MinValue && ActivationDate != DateTime.MinValue) {
					var timespan = EndDate.Subtract(today);
					result = timespan.Days > 0 ? timespan.Days : 0;
				}
				return result;
			}
		}
		public String CompanyName { get; set; }

		public String ParentLicenseCode { get; set; }
		public DateTime ParentEndDate { get; set; }
		public int ParentRenewalCount { get; set; }
		public QUALARAProduct ParentProduct { get; set; }

		public LicenseType? InternalLicenseType { get; set; }

		public bool HasPreConfig { get; set; }

		public SubscriptionInfo(ISubscriptionInfoReader infoReader, ISubscriptionInfoWriter infoWriter) {
			this.Reader = infoReader;
			this.Writer = infoWriter;
		}
		public SubscriptionInfo() {

		}
		public virtual async Task<int> Load() {
			return await this.Reader.ReadSubscriptionInfo(this);
		}
		internal virtual async Task<int> Save() {
			return await this.Writer.WriteSubscriptionInfo(this);
		}
		internal virtual async Task<int> Remove() {
			return await this.Reader.RemoveSubscriptionInfo();
		}
		internal virtual async Task<Boolean> SourceExist() {
			return await this.Reader.SourceExist();
		}

		/// <summary>
		/// Returns UNKNOWN only when both dates are unset. Reaching EndDate leads to GRACE or
		/// EXPIRED. The result is written through the Writer on every call.
		/// </summary>
		public virtual async Task<LicenseValidity> GetLicenseStatusAsync() {
			if (this.EndDate == DateTime.MinValue && this.ActivationDate == DateTime.MinValue) {
				this.LicenseValidity = LicenseValidity.UNKNOWN;
			} else if (DateTime.Compare(DateTime.Now, this.EndDate) >= 0) {
				//check if it's the grace period
				if (this.IsInGracePeriod()) {
					this.LicenseValidity = LicenseValidity.GRACE;
				} else {
					this.LicenseValidity = LicenseValidity.EXPIRED;
				}
			} else {
				this.LicenseValidity = LicenseValidity.ACTIVE;
			}
			await this.Save();
			return this.LicenseValidity;
		}

		internal virtual bool HasValidActivationDate() {
			bool result = true;
			// DateTime.Today is midnight, so an ActivationDate later on the current day also
			// counts as in the future and returns false.
			if (DateTime.Compare(DateTime.Today, this.ActivationDate) < 0) {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when either date is unset. It returns 20032 when the computed days exceed
		/// DaysLeft, and 20033 when EndDate is more than 30 days past. Otherwise it saves and
		/// returns the writer's code. For an EndDate 31 days ago the computed value is -31, which
		/// is not above DaysLeft (0) and is below -30, so the result is 20033.
		/// </summary>
		internal virtual async Task<int> UpdateDaysLeftAsync() {
			int result = 0;
			var today = DateTime.Now;
			long? computedDaysLeft = null;
			if (this.EndDate != DateTime.MinValue && this.ActivationDate != DateTime.MinValue) {
				computedDaysLeft = this.EndDate.Subtract(today).Days ;
				//validate if computedDaysLeft is greater than
				//actual days left
				if (computedDaysLeft > this.DaysLeft) {
					result = 20032;
				}else if(computedDaysLeft < -30) {
					result = 20033;
				}else {
					result = await Task.Run(() => {
						return this.Save();
					});
				}
			}
			return result;
		}

		internal virtual async Task<BoolResult> InfoIsCompromised() {
			return await this.Reader.IsCompromised();
		}

		public virtual Boolean InDemoMode() {
			if (this.AppMode != AppMode.APPMODE_QUALARA_DEMO) {
				return false;
			} else {
				return true;
			}
		}

		public virtual Boolean InFullMode() {
			if (this.AppMode != AppMode.APPMODE_QUALARA_FULL) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// The four LITE editions count as lite.
		/// </summary>
		public virtual Boolean InLiteEdition() {
			Boolean result = false;
			switch (this.Product) {
				case QUALARAProduct.QUALARA_PRODUCTID_STD_LITE:
				case QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE:
				case QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE:
				case QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE:
					result = true;
					break;
				default:
					break;
			}
			return result;
		}

		/// <summary>
		/// Today is in the grace period when EndDate &lt;= today &lt; EndDate + 30 days. Ten days
		/// after EndDate gives true, and exactly 30 days after gives false.
		/// </summary>
		public virtual bool IsInGracePeriod() {
			bool result = false;
			if (this.EndDate != DateTime.MinValue && this.ActivationDate != DateTime.MinValue) {
				var today = DateTime.Now;
				var gracePeriodLimit = this.EndDate.AddDays(QUALARASubscriptionConstants.GRACE_PERIOD_LENGTH);
				result = DateTime.Compare(today, this.EndDate) >= 0 && DateTime.Compare(today, gracePeriodLimit) < 0;
			}
			return result;
		}

	}
}
