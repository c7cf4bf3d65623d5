/*
 * Reply holding a Results collection of VrsData; unlike the other replies, it has no Settings.
 */
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public interface IVrsDataReply
    {
        #region Local variables
        Results<VrsData> Results { get; set; }
        #endregion
    }
}
