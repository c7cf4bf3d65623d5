/*
 * Same contract as IExtranetServiceRequest: a request that renders itself as XML.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    public interface IOnlineEditionRequest
    {
        string GenerateXml();
    }
}
