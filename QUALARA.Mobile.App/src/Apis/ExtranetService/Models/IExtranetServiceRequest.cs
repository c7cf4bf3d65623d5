/*
 * A request model that renders itself as an XML string.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    public interface IExtranetServiceRequest
    {
        string GenerateXml();
    }
}
