/*
 * Username and password for Basic authorization. The constructor rejects a null, empty or
 * whitespace value with ArgumentNullException, but the public setters can change the values later.
 */
using System;

namespace QUALARA.Fennozo.OCRService.Api.Http
{
    public class BasicUserAuthentication : IUserAuthentication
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
