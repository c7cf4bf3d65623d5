/*
 * Fluent builder contract for request info. Each setter returns the builder for chaining, and each
 * getter lets the built object read back the stored value.
 */
using System;

namespace QUALARA.Fennozo.KnowledgeBase.Models.Builders
{
    public interface IKnowledgeBaseRequestInfoBuilder
    {
        UInt32? GetRecId();
        IKnowledgeBaseRequestInfoBuilder SetRecId(UInt32? recId);

        Int32? GetLocale();
        IKnowledgeBaseRequestInfoBuilder SetLocale(Int32? locale);

        String GetUserName();
        IKnowledgeBaseRequestInfoBuilder SetUserName(string userName);

        String GetPassword();
        IKnowledgeBaseRequestInfoBuilder SetPassword(string password);

        IKnowledgeBaseRequestInfo Build();
    }
}
