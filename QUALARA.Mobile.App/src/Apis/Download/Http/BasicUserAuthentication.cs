/*
 * Holds a user name and password as IUserAuthentication for the download client; the constructor
 * rejects null, empty or whitespace values, but the public setters accept later values without
 * that check.
 */
using System;

namespace QUALARA.Mobile.App.Apis.Download.Http
{
    internal class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName)) throw new ArgumentNullException(nameof(userName));
            if (string.IsNullOrWhiteSpace(password)) throw new ArgumentNullException(nameof(password));

            UserName = userName;
            Password = password;
        }
    }
}
