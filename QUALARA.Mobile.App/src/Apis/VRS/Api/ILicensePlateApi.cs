/*
 * Declares one cancellable call that sends vehicle request info and returns a licence-plate reply.
 */
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.VRS.Models;

namespace QUALARA.Mobile.App.Apis.VRS.Api
{
    public interface ILicensePlateApi
    {
        Task<Models.VRSReply.ILicensePlateReply> RequestLicensePlate(VehicleRequestInfo licensePlateVehicleRequestInfo, CancellationToken cancellationToken);
    }
}
