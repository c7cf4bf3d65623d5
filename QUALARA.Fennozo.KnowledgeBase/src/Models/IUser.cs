/*
 * Credentials carried inside the request body, separate from the HTTP Basic header.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Models
{
    public interface IUser
    {
        string UserName { get; }

        string Password { get; }
    }
}
