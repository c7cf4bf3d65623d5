using System;


namespace QUALARA.Fennozo.ConfigService.Api.Http
{
    /// <summary>
    /// Basic credentials used against the config service API.
    /// </summary>
    public class BasicUserAuthentication : IUserAuthentication
    {
        /// <summary>
        /// constructor of <see cref="BasicUserAuthentication"/>
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public BasicUserAuthentication(string userName, string password)
        {
            // Whitespace-only values are rejected here as well as null and empty, which matches
            // the check in the HTTP client before it builds the header.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            // Values are stored untrimmed; the HTTP client trims them when it encodes the header.
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        public string UserName { get; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; }
    }
}
