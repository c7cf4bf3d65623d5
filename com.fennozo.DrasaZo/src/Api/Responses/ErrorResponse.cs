/*
 * Error body model; Error is read from JSON or filled from an HTML h2 heading.
 */
namespace com.fennozo.DrasaZo.Api.Responses
{
    internal class ErrorResponse
    {
        public string Error { get; set; }
    }
}
