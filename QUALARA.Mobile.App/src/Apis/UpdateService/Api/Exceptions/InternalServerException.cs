using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Exceptions
{
    /// <summary>
    /// A custom exception class for internal server exception
    /// </summary>
    public class InternalServerException : ServiceException
    {
        /// <summary>
        /// create a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public InternalServerException(string message) : base(message) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
        /// <summary>
        /// create a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">innerException</param>
        public InternalServerException(string message, Exception innerException) : base(message, innerException) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
