/*
 * Exception for HTTP 401 responses; both constructors hand the message, and any inner exception,
 * to ServiceException and set HttpStatusCode to 401.
 */
using System;

namespace QUALARA.Fennozo.OCRService.Api.Api.Exceptions
{
    public class UnauthorizedException : ServiceException
    {
        public UnauthorizedException(string message)
            : base(message)
        {
            HttpStatusCode = 401;
        }
        public UnauthorizedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 401;
        }
    }
}
