/*
 * Common base of the vehicle replies, exposing the Settings returned with each one.
 */
namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public interface IVehicleReply
    {
        #region Local variables
        Settings Settings { get; set; }
        #endregion
    }
}
