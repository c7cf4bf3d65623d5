/*
 * Error payload unwrapped from a failed response's Data; a non-blank Message replaces the default
 * error text.
 */
namespace QUALARA.Mobile.App.Apis.OcrService.Api.Responses
{
    internal class ErrorResponse
    {
        public int StatusCode { get; set; }
        public string Message { get; set; }
    }
}
