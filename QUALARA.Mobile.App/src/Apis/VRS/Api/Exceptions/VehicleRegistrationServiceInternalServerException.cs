using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.VRS.Api.Exceptions
{
    /// <summary>
    /// an exception class for the invalid internal server exception thrown from the VehicleRegistrationService
    /// </summary>
    public class VehicleRegistrationServiceInternalServerException : VehicleRegistrationServiceException
    {
        ///<summary>
        /// create a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public VehicleRegistrationServiceInternalServerException(string message) : base(message) 
        {
            // Fixes the status at 500 whatever message is passed in. Catch handlers can then rely
            // on either the type or the HttpStatusCode.
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
        /// <summary>
        /// create a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">innerException</param>
        public VehicleRegistrationServiceInternalServerException(string message, Exception innerException) : base(message, innerException) 
        {
            // The wrapping constructor keeps the same fixed 500, so an inner exception never
            // changes the reported status.
            HttpStatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
        }
    }
}
