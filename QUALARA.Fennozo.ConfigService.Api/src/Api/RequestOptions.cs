/*
 * Holds the object whose public properties PathBuilder turns into query parameters.
 */
namespace QUALARA.Fennozo.ConfigService.Api.Api
{
    internal class RequestOptions
    {
        public object CustomData { get; set; }

        public RequestOptions()
        {

        }

        public RequestOptions(object customData)
        {
            this.CustomData = customData;
        }
    }
}
