/*
 * Reply that carries VIN information in addition to the shared Settings.
 */
namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public interface IVINReply : IVehicleReply
    {
        #region Local variables
        VINInfo VINInfo { get; set; }
        #endregion
    }
}
