using System;

namespace QUALARA.Fennozo.ConfigService.Api.Api.Exceptions
{
    /// <summary>
    /// An exception of type <see cref="ServiceException"/> with
    /// <see cref="System.Net.HttpStatusCode.Unauthorized"/> for the HTTP response code.
    /// </summary>
    public class UnauthorizedException : ServiceException
    {
        /// <summary>
        /// Initializes an instance of <see cref="UnauthorizedException" /> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public UnauthorizedException(string message) : base(message)
        {
            // The status code is fixed by the type, so whatever the creator sets, this is always
            // 401.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }

        /// <summary>
        /// Initializes an instance of <see cref="UnauthorizedException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">An underlying exception.</param>
        public UnauthorizedException(string message, Exception innerException) : base(message, innerException)
        {
            // This constructor fixes the same 401 status while also keeping the inner exception.
            this.HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }
    }
}
