using System.Threading;
using System.Threading.Tasks;
using QUALARA.Fennozo.VRS.Http;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Api
{
    /// <summary>
    /// Looks up plate data from a vehicle description; the request can be cancelled.
    /// </summary>
    public interface ILicensePlateApi
    {
        /// <summary>
        /// Requests license plate information for the vehicle description provided.
        /// </summary>
        /// <param name="licensePlateVehicleRequestInfo">Vehicle description.</param>
        /// <returns></returns>
        Task<ILicensePlateReply> RequestLicensePlate(VehicleRequestInfo licensePlateVehicleRequestInfo, CancellationToken cancellationToken);
    }
}
