/*
 * Exception for a 403 reply, kept apart from the 401 case; both constructors set HttpStatusCode to
 * 403 after passing the message and any inner exception to the base.
 */
using System;

namespace QUALARA.Fennozo.VRS.Api.Exceptions
{
    public class VehicleRegistrationServiceNotAuthorisedException : VehicleRegistrationServiceException
    {
        public VehicleRegistrationServiceNotAuthorisedException(string message)
            : base(message)
        {
            HttpStatusCode = 403;
        }

        public VehicleRegistrationServiceNotAuthorisedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HttpStatusCode = 403;
        }
    }
}
