using System;

namespace QUALARA.Fennozo.ConfigService.Api.Api.Exceptions
{
    /// <summary>
    /// An exception of type <see cref="ServiceException"/> with
    /// <see cref="System.Net.HttpStatusCode.ServiceUnavailable"/> value for the HTTP response code.
    /// </summary>
    public class UnavailableException : ServiceException
    {
        /// <summary>
        /// Initializes an instance of <see cref="UnavailableException" /> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public UnavailableException(string message) : base(message)
        {
            // The status code is fixed by the type, so whatever the creator sets, this is always
            // 503.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }

        /// <summary>
        /// Initializes an instance of <see cref="UnavailableException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">An underlying exception.</param>
        public UnavailableException(string message, Exception innerException) : base(message, innerException)
        {
            // This constructor fixes the same 503 status while also keeping the inner exception.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }
    }
}
