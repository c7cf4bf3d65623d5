/*
 * Carries the filter object whose public properties PathBuilder writes into the query string.
 */
namespace QUALARA.Fennozo.UpdateService.Api.Api
{
    internal class RequestOptions
    {        
        public object CustomData { get; set; }

        public RequestOptions()
        {
        }

        public RequestOptions(object customData)
        {
            CustomData = customData;
        }
    }
}
