/*
 * Reply that carries registration data in addition to the shared Settings.
 */
namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public interface IVrdDataReply : IVehicleReply
    {
        #region Local variables
        VrdDataInfo VrdDataInfo { get; set; }
        #endregion
    }
}
