using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    /// <summary>
    /// Represents the app store account information.
    /// </summary>
    public class AppStoreAccountInfo : ExtranetServiceRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AppStoreAccountInfo"/> class.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public AppStoreAccountInfo(string userName, string password)
        {
            // Sets the XML root element name used when the request document is built.
            Root = "AppStoreRequest";

            Username = userName;
            Password = password;
        }

        /// <summary>
        /// The username of the app store account.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// The password of the app store account.
        /// </summary>
        public string Password { get; private set; }
    }
}
