/*
 * Exception for HTTP 413 responses; both constructors hand the message, and any inner exception,
 * to ServiceException and set HttpStatusCode to 413.
 */
using System;

namespace QUALARA.Fennozo.OCRService.Api.Api.Exceptions
{
    public class PayloadTooLargeException : ServiceException
    {
        public PayloadTooLargeException(string message)
            : base(message)
        {
            HttpStatusCode = 413;
        }
        public PayloadTooLargeException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 413;
        }
    }
}
