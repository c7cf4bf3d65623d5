using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api.Exceptions
{
    /// <summary>
    /// a custom exception class for unavailable service
    /// </summary>
    public class UnavailableException : ServiceException
    {
        /// <summary>
        /// cretes a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public UnavailableException(string message) : base(message) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }
        /// <summary>
        /// cretes a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">inner exception that attach to UnavailableException</param>
        public UnavailableException(string message, Exception innerException) : base(message, innerException) {
            HttpStatusCode = (int)System.Net.HttpStatusCode.ServiceUnavailable;
        }
    }
}
