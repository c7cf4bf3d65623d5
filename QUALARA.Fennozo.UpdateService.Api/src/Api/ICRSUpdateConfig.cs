using QUALARA.Fennozo.Business.UpdateEntities;

using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.UpdateService.Api.Api
{
    /// <summary>
    /// Failures arrive as ServiceException or one of its subtypes, carrying the request URL and raw
    /// response body; a zero-length body gives null or default.
    /// </summary>
    public interface ICRSUpdateConfig
    {
        /// <summary>
        /// Get latest available config
        /// </summary>
        /// <param name="ct">The cancellation token to cancel operation.</param>
        Task<ConfigResultViewModel> GetLatestAvailableQUALARAUpdateConfigAsync(ConfigFilter configFilter, CancellationToken ct);
        /// <summary>
        /// Get latest available config
        /// </summary>
        /// <param name="ct">The cancellation token to cancel operation.</param>
        Task<T> GetLatestAvailableQUALARAUpdateConfigAsync<T>(ConfigFilter configFilter, CancellationToken ct);
        /// <summary>
        /// Gets all available updates
        /// </summary>
        /// <param name="ct">The cancellation token to cancel operation.</param>
        Task<AvailableUpdateViewModel> GetAvailableUpdatesAsync(VehicleFilterData vehicleFilter, CancellationToken ct);
        /// <summary>
        /// Gets all available updates
        /// </summary>
        /// <param name="ct">The cancellation token to cancel operation.</param>
        Task<T> GetAvailableUpdatesAsync<T>(VehicleFilterData vehicleFilter, CancellationToken ct);
    }
}
