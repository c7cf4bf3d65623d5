/*
 * Error body read from the Data envelope; ConfigServiceApi reads only Message.
 */
namespace QUALARA.Fennozo.ConfigService.Api.Api.Responses
{
    internal class ErrorResponse {
        public ErrorResponse() { }
       
        public int StatusCode { get; set; }

        public string Message { get; set; }
    }
}
