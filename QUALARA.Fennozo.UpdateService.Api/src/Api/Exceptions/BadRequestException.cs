/*
 * ServiceException subtype for HTTP 400 replies: both constructors set HttpStatusCode to 400, with
 * or without a wrapped inner exception.
 */
using System;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Exceptions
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
