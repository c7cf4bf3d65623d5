using System;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api.Exceptions
{
    /// <summary>
    /// Represents an error for HTTP status code 400 (Bad Request)
    /// </summary>
    public class BadRequestException : ServiceException
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public BadRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
            // The status is fixed by the type, so callers can rely on HttpStatusCode being 400
            // whichever constructor is used.
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public BadRequestException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
    }
}
