using System.Threading.Tasks;
using QUALARA.Fennozo.VRS.Http;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Api
{
    /// <summary>
    /// Returns the raw registration data from the data provider.
    /// </summary>
    public interface IRegistrationDataApi
    {
        /// <summary>
        /// Returns the vehicle information that was obtained from the data provider.
        /// </summary>
        /// <param name="requestInfo">Vehicle description.</param>
        /// <returns></returns>
        Task<IVrdDataReply> RetrieveRegistrationDataAsync(VrdDataRequestInfo requestInfo);
    }
}
