/*
 * Credential pair that DefaultHttpClient turns into a Basic authorization header.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
