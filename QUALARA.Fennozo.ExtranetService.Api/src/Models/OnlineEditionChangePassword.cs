/*
 * Change-password request that copies the license code and three encoded passwords from its
 * builder once, at construction.
 */
using QUALARA.Fennozo.ExtranetService.Api.Models.Builders;

namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
	public class OnlineEditionChangePassword : OnlineEditionRequest
	{
		public string LicenseCode { get; set; }
		public string CurrentPassword { get; set; }
		public string NewPassword { get; set; }
		public string ConfirmNewPassword { get; set; }

		public OnlineEditionChangePassword(IChangePasswordInfoRequestBuilder builder)
		{
			// An ID code of unsupported length makes this line throw, so the request is never
			// created.
			LicenseCode = builder.GetLicenseCode();
			CurrentPassword = builder.GetCurrentPassword();
			NewPassword = builder.GetNewPassword();
			ConfirmNewPassword = builder.GetConfirmPassword();
		}
	}
}
