using System;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api.Exceptions
{
    /// <summary>
    /// Represents an error for HTTP status code 500 (Internal server error)
    /// </summary>
    public class InternalServerException : ServiceException
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public InternalServerException(string message, Exception innerException)
            : base(message, innerException)
        {
            // The status is fixed by the type, so HttpStatusCode is always 500 for this exception,
            // whichever constructor is used.
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public InternalServerException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
