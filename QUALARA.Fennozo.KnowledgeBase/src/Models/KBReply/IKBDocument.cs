/*
 * One document in a reply, giving its category and its URL.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Models.KBReply
{
    public interface IKBDocument
    {
        KBGroup FileGroup { get; set; }
        string Url { get; set; }

    }
}
