/*
 * Two ServiceException subclasses that set HttpStatusCode after the base constructor runs,
 * whatever the message or inner exception. BadRequestException always carries 400 and
 * InternalServerException 500, matching the codes ExtranetServiceApi maps to them.
 */
using System;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Api.Exceptions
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
