/*
 * Holds a user name and password as IUserAuthentication for the config service; the constructor
 * rejects null, empty or whitespace values with ArgumentNullException, and both properties are
 * read-only afterwards.
 */
using System;

namespace QUALARA.Mobile.App.Apis.ConfigService.Http
{
    public class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName { get; }
        public string Password { get; }
        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName)) throw new ArgumentNullException(nameof(userName));
            if (string.IsNullOrWhiteSpace(password)) throw new ArgumentNullException(nameof(password));

            UserName = userName;
            Password = password;
        }
    }
}
