/*
 * Holds a user name and password for basic authentication. The constructor rejects null, empty or
 * whitespace values with ArgumentNullException, but the public setters accept any value
 * afterwards.
 */
using System;

namespace com.fennozo.DrasaZo.Http
{
    class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName
        {
            get; set;
        }
        public string Password
        {
            get; set;
        }
        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException(nameof(userName));
            }
            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            UserName = userName;
            Password = password;
        }
    }
}
