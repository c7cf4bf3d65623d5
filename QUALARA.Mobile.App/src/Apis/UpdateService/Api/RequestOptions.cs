/*
 * Carries the object whose public properties PathBuilder turns into query parameters.
 */
namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    internal class RequestOptions
    {
		public object? CustomData { get; set; }
		public RequestOptions() { }
        public RequestOptions(object customData)
        {
            this.CustomData = customData;
        }
    }
}
