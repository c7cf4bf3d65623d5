/*
 * Exception for HTTP 500 replies. Both constructors pass the message and the optional inner
 * exception to ServiceException, and set HttpStatusCode to 500.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Api.Exceptions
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
