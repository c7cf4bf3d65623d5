using System;

namespace QUALARA.Fennozo.ConfigService.Api.Api.Exceptions
{
    /// <summary>
    /// An exception of type <see cref="ServiceException"/> with
    /// <see cref="System.Net.HttpStatusCode.BadRequest"/> value for the HTTP response code.
    /// </summary>
    public class BadRequestException : ServiceException
    {
        /// <summary>
        /// Initializes an instance of <see cref="BadRequestException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public BadRequestException(string message) : base(message)
        {
            // The status code is fixed by the type, so whatever the creator sets, this is always
            // 400.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }

        /// <summary>
        /// Initializes an instance of <see cref="BadRequestException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">An underlying exception.</param>
        public BadRequestException(string message, Exception innerException) : base(message, innerException)
        {
            // This constructor fixes the same 400 status while also keeping the inner exception.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
    }
}
