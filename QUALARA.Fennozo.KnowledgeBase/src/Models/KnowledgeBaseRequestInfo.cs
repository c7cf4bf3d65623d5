/*
 * Request built from a builder, with internal setters. Newtonsoft.Json writes RecId as RecID,
 * Locale as LngID, and User as an object holding its UserName and Password.
 */
using QUALARA.Fennozo.KnowledgeBase.Models.Builders;
using Newtonsoft.Json;

namespace QUALARA.Fennozo.KnowledgeBase.Models
{
    internal class KnowledgeBaseRequestInfo : IKnowledgeBaseRequestInfo
    {
        private uint? _recId;
        private int? _locale;
        private IUser _user;

        public KnowledgeBaseRequestInfo(IKnowledgeBaseRequestInfoBuilder knowledgeBaseRequestInfoBuilder)
        {
            this.RecId = knowledgeBaseRequestInfoBuilder.GetRecId();
            this.Locale = knowledgeBaseRequestInfoBuilder.GetLocale();
            // A null user name or password from the builder makes this throw
            // ArgumentNullException.
            this.User = new KnowledgeBaseRequestUser(knowledgeBaseRequestInfoBuilder.GetUserName(), knowledgeBaseRequestInfoBuilder.GetPassword());
        }

        [JsonProperty("RecID")]
        public uint? RecId
        {
            get { return _recId; }
            internal set { _recId = value; }
        }

        [JsonProperty("LngID")]
        public int? Locale
        {
            get { return _locale; }
            internal set
            {
                // For an int?, default is null, so only an unset locale becomes DEFAULT_LOCALE
                // (2); an explicit 0 is kept.
                if (value == default)
                {
                    _locale = Constants.DEFAULT_LOCALE;
                    return;
                }

                _locale = value;

            }
        }

        public IUser User
        {
            get { return _user; }
            internal set { _user = value; }
        }

    }
}
