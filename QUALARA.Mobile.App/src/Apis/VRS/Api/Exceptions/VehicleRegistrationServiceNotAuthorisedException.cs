using System;
using System.Net;

namespace QUALARA.Mobile.App.Apis.VRS.Api.Exceptions
{
    /// <summary>
    /// an exception class for the exception thrown by the VehicleRegistrationService service api
    /// </summary>
    public class VehicleRegistrationServiceNotAuthorisedException : VehicleRegistrationServiceException
    {
        /// <summary>
        /// create a new instance by specifying the error message
        /// </summary>
        /// <param name="message">error message</param>
        public VehicleRegistrationServiceNotAuthorisedException(string message) : base(message) 
        {
            // Despite the name, this type stands for 403 Forbidden. The 401 case belongs to the
            // Authorisation exception.
            HttpStatusCode = (int)System.Net.HttpStatusCode.Forbidden;
        }
        /// <summary>
        /// create a new instance by specifying the error message and the inner exception
        /// </summary>
        /// <param name="message">error message</param>
        /// <param name ="innerException">innerException</param>
        public VehicleRegistrationServiceNotAuthorisedException(string message, Exception innerException) : base(message, innerException) 
        {
            // Same fixed 403 as the single-argument constructor.
            HttpStatusCode = (int)System.Net.HttpStatusCode.Forbidden;
        }
    }
}
