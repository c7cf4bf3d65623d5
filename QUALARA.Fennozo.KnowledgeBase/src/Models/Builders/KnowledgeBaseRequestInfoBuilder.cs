/*
 * Holds request values until Build, which passes the builder itself to KnowledgeBaseRequestInfo so
 * that it copies the current values. Setter calls made afterwards do not change objects already
 * built.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Models.Builders
{
    public class KnowledgeBaseRequestInfoBuilder : IKnowledgeBaseRequestInfoBuilder
    {
        private uint? _recId;
        /// <summary>
        /// Left null unless set, in which case KnowledgeBaseRequestInfo substitutes
        /// Constants.DEFAULT_LOCALE.
        /// </summary>
        private Int32? _locale;
        private string _userName;
        private string _password;

        public Int32? GetLocale()
        {
            return _locale;
        }

        public string GetPassword()
        {
            return _password;
        }

        public uint? GetRecId()
        {

            return _recId;
        }

        public string GetUserName()
        {
            return _userName;
        }

        public IKnowledgeBaseRequestInfoBuilder SetLocale(Int32? locale)
        {
            _locale = locale;

            return this;
        }

        public IKnowledgeBaseRequestInfoBuilder SetPassword(string password)
        {
            _password = password;

            return this;
        }

        public IKnowledgeBaseRequestInfoBuilder SetRecId(uint? recId)
        {
            _recId = recId;

            return this;
        }

        public IKnowledgeBaseRequestInfoBuilder SetUserName(string userName)
        {
            _userName = userName;

            return this;
        }

        /// <summary>
        /// User name and password must both be set to non-null strings first, or
        /// KnowledgeBaseRequestUser throws ArgumentNullException; empty strings are accepted.
        /// </summary>
        public IKnowledgeBaseRequestInfo Build()
        {
            return new KnowledgeBaseRequestInfo(this);
        }
    }
}
