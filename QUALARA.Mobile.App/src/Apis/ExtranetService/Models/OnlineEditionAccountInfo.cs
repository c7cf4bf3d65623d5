using QUALARA.Mobile.App.Apis.ExtranetService.Models.Builders;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    /// <summary>
    /// Represents the online edition account information.
    /// </summary>
    public class OnlineEditionAccountInfo : OnlineEditionRequest
    {
        /// <summary>
        /// The license code of the online edition account.
        /// </summary>
        public string LicenseCode { get; set; }

        /// <summary>
        /// The password of the online edition account.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The session ID of the online edition account.
        /// </summary>
        public string SessionID { get; set; }

        /// <summary>
        /// The IP address of the online edition account.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Specifies if the request comes from the API.
        /// </summary>
        public bool ForAPI { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineEditionAccountInfo"/> class.
        /// </summary>
        /// <param name="builder"></param>
        public OnlineEditionAccountInfo(IAccountInfoRequestBuilder builder)
        {
            // Every value is copied from the builder once, at construction; later builder changes
            // are not seen.
            LicenseCode = builder.GetLicenseCode();
            Password = builder.GetPassword();
            SessionID = builder.GetSessionID();
            IPAddress = builder.GetIPAddress();
            // Carries a flag telling the server whether the request comes from the API.
            ForAPI = builder.GetForAPI();
        }
    }
}
