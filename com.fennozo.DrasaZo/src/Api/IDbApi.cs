/*
 * Declares two cancellable database-update queries: checking for updates from a current database
 * version and config path, and fetching the data config for a release.
 */
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Models;

namespace com.fennozo.DrasaZo.Api
{
    public interface IDbApi
    {
        Task<IDatabaseUpdateCheckResult> CheckAvailableDatabaseUpdates(string currentDatabaseVersion, string dataConfigPath, CancellationToken cancellationToken);

        Task<IDataConfig> RetrieveDatabaseConfigFile(string dataReleaseVersion, CancellationToken cancellationToken);
    }
}
