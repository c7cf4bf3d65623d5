using QUALARA.Mobile.App.Apis.ExtranetService.Models.Builders;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    /// <summary>
    /// Represents an online edition change password request.
    /// </summary>
    public class OnlineEditionChangePassword : OnlineEditionRequest
    {

        /// <summary>
        /// Gets or sets the license code.
        /// </summary>
        public string LicenseCode { get; set; }

        /// <summary>
        /// Gets or sets the current password.
        /// </summary>
        public string CurrentPassword { get; set; }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Gets or sets the confirm new password.
        /// </summary>
        public string ConfirmNewPassword { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineEditionChangePassword"/> class.
        /// </summary>
        /// <param name="builder">The builder instance.</param>
       public OnlineEditionChangePassword(IChangePasswordInfoRequestBuilder builder) { 
            // The values are copied as given; checks for matching or Base-64 text happen on the
            // server, which reports them with the error codes in Constants.
            LicenseCode = builder.GetLicenseCode();
            CurrentPassword = builder.GetCurrentPassword();
            NewPassword = builder.GetNewPassword();
            ConfirmNewPassword = builder.GetConfirmPassword();
        }


    }
}
