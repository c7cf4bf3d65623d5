/*
 * Credentials for Basic authentication. The constructor rejects a null, empty or whitespace user
 * name or password with ArgumentNullException, though the setters accept any value afterwards.
 */
using System;

namespace QUALARA.Mobile.App.Apis.OcrService.Http
{
    public class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
                throw new ArgumentNullException("userName");

            if (string.IsNullOrWhiteSpace(password))
                throw new ArgumentNullException("password");

            UserName = userName;
            Password = password;
        }
    }
}
