/*
 * Carries the object whose properties PathBuilder turns into query parameters; a null CustomData
 * adds none.
 */
namespace QUALARA.Mobile.App.Apis.ConfigService.Api
{
    internal class RequestOptions
    {
        public RequestOptions()
        {

        }

        public RequestOptions(object customData)
        {
            CustomData = customData;
        }

        public object CustomData { get; set; }
    }
}
