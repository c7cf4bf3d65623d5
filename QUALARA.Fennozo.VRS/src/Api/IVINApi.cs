using System.Threading.Tasks;
using QUALARA.Fennozo.VRS.Http;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Api
{
    /// <summary>
    /// Looks up VIN data; this request cannot be cancelled.
    /// </summary>
    public interface IVINApi
    {
        /// <summary>
        /// Requests vehicle identification number information for the vehicle description provided.<br/>
        /// Ideally, the information stored in the <see cref="VehicleRequestInfo"/> should be fetched from a VIN barcode, 
        /// although it is also possible to provide vehicle information without barcode.
        /// </summary>
        /// <param name="vinVehicleRequestInfo">Vehicle information. Note that minimum information is required.</param>
        /// <returns></returns>
        Task<IVINReply> RequestVIN(VehicleRequestInfo vinVehicleRequestInfo);
    }
}
