/*
 * Exception for HTTP 503 responses; both constructors hand the message, and any inner exception,
 * to ServiceException and set HttpStatusCode to 503.
 */
using System;

namespace QUALARA.Fennozo.OCRService.Api.Api.Exceptions
{
    public class UnavailableException : ServiceException
    {
        public UnavailableException(string message)
            : base(message)
        {
            HttpStatusCode = 503;
        }
        public UnavailableException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 503;
        }
    }
}
