/*
 * ServiceException subtype for HTTP 503 replies: both constructors set HttpStatusCode to 503, with
 * or without a wrapped inner exception.
 */
using System;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Exceptions
{
    public class UnavailableException : ServiceException
    {
        public UnavailableException(string message) : base(message)
        {
            HttpStatusCode = 503;
        }
        public UnavailableException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 503;
        }
    }
}
