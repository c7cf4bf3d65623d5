using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.VRS.Api.Exceptions
{
    /// <summary>
    /// the exception class for the bad request exception throw from the VRS REQUEST service api
    /// </summary>
    public class VehicleRegistrationServiceBadRequestException : VehicleRegistrationServiceException
    {
        /// <summary>
        /// cretes a new instance by specifying the errror messge
        /// </summary>
        /// <param name="message">error message</param>
        public VehicleRegistrationServiceBadRequestException(string message) : base(message) 
        {
            // Fixes the status at 400 whatever message is passed in. Catch handlers can then rely
            // on either the type or the HttpStatusCode.
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
        /// <summary>
        /// creates a new instance by specifying the errror messge and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">inner exception that attach to the VehicleRegistrationServiceBadRequestException</param>
        public VehicleRegistrationServiceBadRequestException(string message, Exception innerException) : base(message, innerException) 
        {
            // The wrapping constructor keeps the same fixed 400, so an inner exception never
            // changes the reported status.
            HttpStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        }
    }
}
