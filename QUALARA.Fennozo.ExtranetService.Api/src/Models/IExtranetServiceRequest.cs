/*
 * Contract for requests that serialize themselves into an XML string.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
    public interface IExtranetServiceRequest
    {
        string GenerateXml();
    }
}
