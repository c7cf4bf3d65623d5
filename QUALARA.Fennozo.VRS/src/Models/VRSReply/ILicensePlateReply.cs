/*
 * Reply that carries license plate information in addition to the shared Settings.
 */
namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public interface ILicensePlateReply : IVehicleReply
    {
        #region Local variables
        LicensePlateInfo LicensePlateInfo { get; set; }
        #endregion
    }
}
