using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Exceptions
{
    /// <summary>
    /// a custom exception class for bad requests
    /// </summary>
    public class BadRequestException : ServiceException
    {
        /// <summary>
        /// cretes a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public BadRequestException(string message) : base(message) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
        /// <summary>
        /// cretes a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">inner exception that attach to the BadRequestException</param>
        public BadRequestException(string message, Exception innerException) : base(message, innerException) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
    }
}
