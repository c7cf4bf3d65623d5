/*
 * Exception for a 401 reply from the vehicle registration service; both constructors set
 * HttpStatusCode to 401 after the base constructor stores the message and any inner exception.
 */
using System;

namespace QUALARA.Fennozo.VRS.Api.Exceptions
{
    public class VehicleRegistrationServiceAuthorisationException : VehicleRegistrationServiceException
    {
        public VehicleRegistrationServiceAuthorisationException(string message)
            : base(message)
        {
            HttpStatusCode = 401;
        }

        public VehicleRegistrationServiceAuthorisationException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 401;
        }
    }
}
