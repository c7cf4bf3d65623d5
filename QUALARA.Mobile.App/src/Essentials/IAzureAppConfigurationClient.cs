using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Essentials;

/// <summary>
/// Defines mechanism to read consiguration from Azurea ppconfig service
/// </summary>
public interface IAzureAppConfigurationClient
{
	/// <summary>
	/// Gets the configuration asynchronous.
	/// </summary>
	/// <param name="cancellationToken">The cancellation token.</param>
	/// <returns><see cref="Task{Dictionary{string, string}}"/></returns>
	Task<Dictionary<string, string>> GetConfigurationAsync(CancellationToken cancellationToken);
}
