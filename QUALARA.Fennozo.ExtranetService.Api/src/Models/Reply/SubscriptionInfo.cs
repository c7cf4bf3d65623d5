/*
 * Subscription details from an account reply, nesting product and status; EndDate and BuildType
 * stay null when absent.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class SubscriptionInfo
	{
		public string AddressName { get; set; }
		public string LicenseCode { get; set; }
		public DateTime? EndDate { get; set; }
		public int? BuildType { get; set; }
		public ProductInfo Product { get; set; }
		public StatusInfo Status { get; set; }
	}
}
