/*
 * Declares two cancellable app-update queries on an app config path and numeric config type: an
 * update check against a system version, and fetching the app config.
 */
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Models;

namespace com.fennozo.DrasaZo.Api
{
    public interface ISoftwareApi
    {
        Task<IAppUpdateCheckResult> CheckAvailableAppUpdateAsync(string appConfigPath, int appConfigType, string systemVersion, CancellationToken cancellationToken);

        Task<IAppConfig> RetrieveAppConfigAsync(string appConfigPath, int appConfigType, CancellationToken cancellationToken);
    }
}
