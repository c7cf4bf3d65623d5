/*
 * Mutable user name and password pair in the OCR service namespace.
 */
namespace QUALARA.Mobile.App.Apis.OcrService.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
