/*
 * Declares two cancellable update-service queries: the latest update configuration for a filter
 * and the updates available for a vehicle filter. Each returns either a fixed view model or a
 * caller-chosen type T.
 */
using QUALARA.Mobile.App.UpdateEntities;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    public interface ICRSUpdateConfig
    {
        Task<ConfigResultViewModel> GetLatestAvailableQUALARAUpdateConfigAsync(ConfigFilter configFilter, CancellationToken ct);

        Task<T> GetLatestAvailableQUALARAUpdateConfigAsync<T>(ConfigFilter configFilter, CancellationToken ct);

        Task<AvailableUpdateViewModel> GetAvailableUpdatesAsync(VehicleFilterData vehicleFilter, CancellationToken ct);

        Task<T> GetAvailableUpdatesAsync<T>(VehicleFilterData vehicleFilter, CancellationToken ct);
    }
}
