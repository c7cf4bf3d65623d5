/*
 * Holds a user name and password as an IUserAuthentication and rejects blank values at
 * construction. DefaultHttpClient adds no Basic header for this type, so the credentials are used
 * only where callers read UserAuthentication.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal class FormAuthentication : IUserAuthentication
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        public FormAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            this.UserName = userName;
            this.Password = password;
        }
    }
}
