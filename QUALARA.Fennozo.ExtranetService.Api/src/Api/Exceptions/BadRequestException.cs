/*
 * Exception for HTTP 400 replies. Both constructors pass the message and the optional inner
 * exception to ServiceException, and set HttpStatusCode to 400.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Api.Exceptions
{
    public class BadRequestException : ServiceException
    {
        public BadRequestException(string message) : base(message)
        {
            HttpStatusCode = 400;
        }

        public BadRequestException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 400;
        }
    }
}
