/*
 * JSON envelope whose Data member holds the actual payload.
 */
namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Responses
{
    internal class DataApiResponse
    {
        public object? Data { get; set; }
    }
}
