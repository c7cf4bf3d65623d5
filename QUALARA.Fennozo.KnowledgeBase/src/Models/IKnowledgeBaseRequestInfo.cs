/*
 * Request data that KnowledgeBaseApi serializes to JSON as the post body.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Models
{
    public interface IKnowledgeBaseRequestInfo
    {
        uint? RecId { get; }
        int? Locale { get; }

        IUser User { get; }
    }
}
