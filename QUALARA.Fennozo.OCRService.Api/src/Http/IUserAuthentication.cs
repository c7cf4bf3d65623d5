/*
 * Credential pair; the shown clients build a header only for BasicUserAuthentication.
 */
namespace QUALARA.Fennozo.OCRService.Api.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; set; }

        string Password { get; set; }
        
    }
}
