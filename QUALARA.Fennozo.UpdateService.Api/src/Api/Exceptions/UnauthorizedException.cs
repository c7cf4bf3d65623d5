/*
 * ServiceException subtype for HTTP 401 replies: both constructors set HttpStatusCode to 401, with
 * or without a wrapped inner exception.
 */
using System;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Exceptions
{
    public class UnauthorizedException : ServiceException
    {
        public UnauthorizedException(string message) : base(message)
        {
            HttpStatusCode = 401;
        }
        public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 401;
        }
    }
}
