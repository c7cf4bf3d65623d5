/*
 * Error shape read from a failed response's Data envelope; CreateException reads only Message.
 */
namespace QUALARA.Mobile.App.Apis.ConfigService.Api.Responses
{
    internal class ErrorResponse
    {
        public ErrorResponse()
        {

        }

        public int StatusCode { get; set; }

        public string Message { get; set; }

    }
}
