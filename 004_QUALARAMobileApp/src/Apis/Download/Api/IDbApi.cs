using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.Download.Models;

namespace QUALARA.Mobile.App.Apis.Download.Api
{
    public interface IDbApi
    {
        /// <summary>
        /// Compares the current database version against the data configuration found at
        /// dataConfigPath.
        /// </summary>
        Task<IDatabaseUpdateCheckResult> CheckAvailableDatabaseUpdates(string currentDatabaseVersion, string dataConfigPath, CancellationToken cancellationToken);

        Task<IDataConfig> RetrieveDatabaseConfigFile(string dataReleaseVersion, CancellationToken cancellationToken);
    }
}
