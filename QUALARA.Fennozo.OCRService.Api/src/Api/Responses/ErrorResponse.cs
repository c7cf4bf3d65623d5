/*
 * Shape of an error body; CreateException uses only Message, as the exception text.
 */
namespace QUALARA.Fennozo.OCRService.Api.Api.Responses
{
    internal class ErrorResponse
    {
        public ErrorResponse() { }
        public int StatusCode { get; set; }
        public string Message { get; set; }
    }
}
