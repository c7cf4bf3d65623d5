/*
 * Declares one call that fetches online VRS results for a request and returns an IVrsDataReply.
 */
using QUALARA.Mobile.App.Apis.VRS.Models;
using QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.VRS.Api
{
	public interface IDispatchCentreApi
    {
		Task<IVrsDataReply> RetrieveOnlineVrsResultsAsync(VrsDataRequestInfo requestInfo);
	}
}
