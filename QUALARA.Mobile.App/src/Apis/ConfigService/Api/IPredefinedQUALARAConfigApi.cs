/*
 * Declares the config-service operations: fetching the latest predefined configuration for a
 * filter, either as the standard view model or deserialised into a caller-chosen type, plus a
 * reachability check. The non-Async retrieval names are marked Obsolete and point to the Async
 * names; ConfigServiceApi sends the same request for both.
 */
using QUALARA.Mobile.App.QualaraConfiguration;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api
{
    public interface IPredefinedQUALARAConfigApi
    {
        [System.Obsolete("RetrieveLatestAvailablePredefinedQUALARAConfig<T> is deprecated, please use RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T> instead")]
        Task<T> RetrieveLatestAvailablePredefinedQUALARAConfig<T>(QUALARAConfigFilter configFilter);

        [System.Obsolete("RetrieveLatestAvailablePredefinedQUALARAConfig is deprecated, please use RetrieveLatestAvailablePredefinedQUALARAConfigAsync instead")]
        Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfig(QUALARAConfigFilter configFilter);

        Task<T> RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T>(QUALARAConfigFilter configFilter);

        Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfigAsync(QUALARAConfigFilter configFilter);

        Task<bool> IsReachableAsync();
    }
}
