/*
 * Exception for a 400 reply from the vehicle registration service; both constructors set
 * HttpStatusCode to 400 after passing the message to the base.
 */
using System;

namespace QUALARA.Fennozo.VRS.Api.Exceptions
{
    public class VehicleRegistrationServiceBadRequestException : VehicleRegistrationServiceException
    {
        public VehicleRegistrationServiceBadRequestException(string message)
            : base(message)
        {
            HttpStatusCode = 400;
        }

        public VehicleRegistrationServiceBadRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 400;
        }
    }
}
