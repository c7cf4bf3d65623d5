/*
 * ServiceException subtype for HTTP 500 replies: both constructors set HttpStatusCode to 500, with
 * or without a wrapped inner exception.
 */
using System;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Exceptions
{
    public class InternalServerException : ServiceException
    {
        public InternalServerException(string message) : base(message)
        {
            HttpStatusCode = 500;
        }
        public InternalServerException(string message, Exception innerException) : base(message, innerException)
        {
            HttpStatusCode = 500;
        }
    }
}
