/*
 * Account info request whose public properties are filled once from an IAccountInfoRequestBuilder
 * and then serialized.
 */
using QUALARA.Fennozo.ExtranetService.Api.Models.Builders;

namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
	public class OnlineEditionAccountInfo : OnlineEditionRequest
	{
		public string LicenseCode { get; set; }
		public string Password { get; set; }
		public string SessionID { get; set; }
		public string IPAddress { get; set; }
		public bool ForAPI { get; set; }

		public OnlineEditionAccountInfo(IAccountInfoRequestBuilder builder)
		{
			// Values are copied at construction, so later builder changes don't reach this
			// request; GetLicenseCode may throw here.
			LicenseCode = builder.GetLicenseCode();
			Password = builder.GetPassword();
			SessionID = builder.GetSessionID();
			IPAddress = builder.GetIPAddress();
			ForAPI = builder.GetForAPI();
		}
	}
}
