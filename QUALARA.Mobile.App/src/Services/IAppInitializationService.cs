using QUALARA.Mobile.App.Models;
using System;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Services;

/// <summary>
/// Performs the startup sequence of loading data and handling the launch URI.
/// </summary>
public interface IAppInitializationService
{
	/// <summary>
	/// Raised once initialization has finished; subscribe to it before starting LoadData so the
	/// event is not missed.
	/// </summary>
	event EventHandler AppInitialized;

	/// <summary>
	/// Load relevant seeded objects and data
	/// </summary>
	/// <param name="progressStatus">GUI callback</param>
	/// <returns><see cref="Task"/></returns>
	Task<int> LoadData(IProgress<ProgressStatus> progressStatus);

	/// <summary>
	/// Process the start up URI
	/// </summary>
	/// <returns><see cref="Task"/> true if successful, false unhandled error</returns>
	Task<bool> ProcessStartUpUri(string? startUpUriString = null);
}
