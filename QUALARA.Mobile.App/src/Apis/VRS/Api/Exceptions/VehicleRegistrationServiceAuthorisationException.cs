using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.VRS.Api.Exceptions
{
    /// <summary>
    /// an exception class for the exception thrown by the VRS REQUEST service api
    /// </summary>
    public class VehicleRegistrationServiceAuthorisationException : VehicleRegistrationServiceException
    {
        /// <summary>
        /// cretes a new instance by specifying the errror messge
        /// </summary>
        /// <param name="message">error message</param>
        public VehicleRegistrationServiceAuthorisationException(string message) : base(message) 
        {
            // The status code is fixed by the type, so the 401 stays on the exception even when it
            // is built without a response.
            HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }
        /// <summary>
        /// cretes a new instance by specifying the errror messge and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">inner exception that attach to the VehicleRegistrationServiceAuthorisationException</param>
        public VehicleRegistrationServiceAuthorisationException(string message, Exception innerException) : base(message, innerException) 
        {
            // Same fixed 401 as the single-argument constructor, so both ways of constructing it
            // report the same status.
            HttpStatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
        }
    }
}
