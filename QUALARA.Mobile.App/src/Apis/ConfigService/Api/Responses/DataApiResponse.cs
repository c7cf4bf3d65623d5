/*
 * Envelope whose Data member ReadAsync turns back into JSON and deserialises as T.
 */
namespace QUALARA.Mobile.App.Apis.ConfigService.Api.Responses
{
    internal class DataApiResponse
    {
        public DataApiResponse()
        {

        }

        public object Data { get; set; }
    }
}
