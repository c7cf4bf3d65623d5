using System.Threading.Tasks;
using QUALARA.Fennozo.VRS.Http;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.VRSReply;

namespace QUALARA.Fennozo.VRS.Api
{
    /// <summary>
    /// Combined query returning the most detailed results.
    /// </summary>
    public interface IDispatchCentreApi
    {
        /// <summary>
        /// Yields more information than <see cref="IVINApi.RequestVIN"/>, <see cref="ILicensePlateApi.RequestLicensePlate"/> and <see cref="IRegistrationDataApi.RetrieveRegistrationDataAsync"/>. 
        /// Allows to request the information that is shown on the VRS Online application.
        /// </summary>
        /// <param name="requestInfo"></param>
        /// <returns>Collection of up to 4 different <see cref="VrsData"/> objects.</returns>
        Task<IVrsDataReply> RetrieveOnlineVrsResultsAsync(VrsDataRequestInfo requestInfo);
    }
}
