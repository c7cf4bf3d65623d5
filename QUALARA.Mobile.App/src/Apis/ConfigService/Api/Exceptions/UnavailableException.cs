using System;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api.Exceptions
{
    /// <summary>
    /// Represents an error for HTTP status code 503 (Service Unavailable)
    /// </summary>
    public class UnavailableException : ServiceException
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public UnavailableException(string message, Exception innerException)
            : base(message, innerException)
        {
            // The status is fixed by the type, so HttpStatusCode is always 503 for this exception,
            // whichever constructor is used.
            HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public UnavailableException(string message) : base(message)
        {
            HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }
    }
}
