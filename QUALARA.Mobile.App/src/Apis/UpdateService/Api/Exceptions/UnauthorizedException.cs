using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Exceptions
{
    /// <summary>
    /// a custom exception class for unauthorized
    /// </summary>
    public class UnauthorizedException : ServiceException
    {
        /// <summary>
        /// create a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public UnauthorizedException(string message) : base(message) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }
        /// <summary>
        /// create a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">innerException</param>
        public UnauthorizedException(string message, Exception innerException) : base(message, innerException) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }
    }
}
