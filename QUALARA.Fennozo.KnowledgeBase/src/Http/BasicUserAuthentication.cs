/*
 * Holds credentials for HTTP Basic authentication. The constructor rejects null, empty or
 * whitespace values with ArgumentNullException.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public BasicUserAuthentication(String userName, String password)
        {
            // Ensure that username and password are not null or empty
            if (String.IsNullOrWhiteSpace(userName)) { throw new ArgumentNullException(nameof(userName)); }

            if (String.IsNullOrWhiteSpace(password)) { throw new ArgumentNullException(nameof(password)); }

            // The setters do not repeat these checks, so later assignments can store blank values.
            UserName = userName;
            Password = password;
        }
    }
}
