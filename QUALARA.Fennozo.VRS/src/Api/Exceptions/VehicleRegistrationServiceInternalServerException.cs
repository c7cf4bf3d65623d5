/*
 * Exception for a 500 reply from the vehicle registration service; both constructors set
 * HttpStatusCode to 500 after the base constructor stores the message and any inner exception.
 */
using System;

namespace QUALARA.Fennozo.VRS.Api.Exceptions
{
    public class VehicleRegistrationServiceInternalServerException : VehicleRegistrationServiceException
    {
        public VehicleRegistrationServiceInternalServerException(string message)
            : base(message)
        {
            HttpStatusCode = 500;
        }

        public VehicleRegistrationServiceInternalServerException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 500;
        }
    }
}
