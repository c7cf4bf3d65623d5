using System;

namespace QUALARA.Fennozo.ConfigService.Api.Api.Exceptions
{
    /// <summary>
    /// An exception of type<see cref="ServiceException"/> with
    /// <see cref="System.Net.HttpStatusCode.InternalServerError"/> value for the HTTP response code.
    /// </summary>
    public class InternalServerException : ServiceException
    {
        /// <summary>
        /// Initializes an instance of <see cref="InternalServerException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public InternalServerException(string message) : base(message)
        {
            // The status code is fixed by the type, so whatever the creator sets, this is always
            // 500.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }

        /// <summary>
        /// Initializes an instance of <see cref="InternalServerException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">An underlying exception.</param>
        public InternalServerException(string message, Exception innerException) : base(message, innerException)
        {
            // This constructor fixes the same 500 status while also keeping the inner exception.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
