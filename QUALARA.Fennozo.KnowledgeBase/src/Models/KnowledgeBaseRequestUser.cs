/*
 * Credential pair placed in the request JSON. The constructor rejects null values with
 * ArgumentNullException but accepts empty strings, and the values cannot change afterwards.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Models
{
    internal class KnowledgeBaseRequestUser : IUser
    {
        private readonly String _userName;
        private readonly string _password;

        public string UserName { get { return _userName; } }

        public string Password
        {
            get { return _password; }
        }

        public KnowledgeBaseRequestUser(string userName, string password)
        {
            _userName = userName ?? throw new ArgumentNullException(nameof(userName));
            _password = password ?? throw new ArgumentNullException(nameof(password));
        }
    }
}
