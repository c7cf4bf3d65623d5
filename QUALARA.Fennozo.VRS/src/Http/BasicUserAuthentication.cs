/*
 * Holds a user name and password that other classes read through IUserAuthentication. The
 * constructor rejects null, empty or whitespace values, but the public setters can change either
 * one afterwards without that check.
 */
using System;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class BasicUserAuthentication : IUserAuthentication
    {
        #region Local variables
        public string UserName { get; set; }
        public string Password { get; set; }
        #endregion

        #region Constructors

        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException("userName");
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException("password");
            }

            UserName = userName;
            Password = password;
        }

        #endregion
    }
}
