/*
 * Declares one call that sends vehicle request info and returns a VIN reply.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.VRS.Models;

namespace QUALARA.Mobile.App.Apis.VRS.Api
{
    public interface IVINApi
    {
        Task<Models.VRSReply.IVINReply> RequestVIN(VehicleRequestInfo vinVehicleRequestInfo);
    }
}
