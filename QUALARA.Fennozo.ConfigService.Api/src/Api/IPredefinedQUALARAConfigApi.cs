using com.fennozo.ConfigBusinessEntities;
using System;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ConfigService.Api.Api
{
    /// <summary>
    /// IPredefinedQUALARAConfigApi interface defines functionality used for accessing predefined QUALARA configurations from the config service Api
    /// </summary>
    public interface IPredefinedQUALARAConfigApi
    {
        /// <summary>
        /// This method belongs to a deprecated version of the system and this is kept for backward compatibility, 
        /// use the async versions instead
        /// </summary>
        /// <returns></returns>
        [Obsolete("RetrieveLatestAvailablePredefinedQUALARAConfig<T> is deprecated, please use RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T> instead")]
        Task<T> RetrieveLatestAvailablePredefinedQUALARAConfig<T>(QUALARAConfigFilter configFilter);

        /// <summary>
        /// This method belongs to a deprecated version of the system and this is kept for backward compatibility, 
        /// use the async versions instead
        /// </summary>
        /// <returns></returns>
        [Obsolete("RetrieveLatestAvailablePredefinedQUALARAConfig is deprecated, please use RetrieveLatestAvailablePredefinedQUALARAConfigAsync instead")]
        Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfig(QUALARAConfigFilter configFilter);

        /// <summary>
        /// This method retrieve the latest available predefined qualara config from the Api
        /// </summary>
        /// <returns></returns>
        Task<T> RetrieveLatestAvailablePredefinedQUALARAConfigAsync<T>(QUALARAConfigFilter configFilter);


        /// <summary>
        /// This method retrieves the latest available predefined qualara config from the Api
        /// </summary>
        /// <returns></returns>
        Task<PredefinedQUALARAConfigurationViewModel> RetrieveLatestAvailablePredefinedQUALARAConfigAsync(QUALARAConfigFilter configFilter);

        /// <summary>
        /// Checks whether the config service is available or not async.
        /// </summary>
        /// <returns></returns>
        Task<bool> IsReachableAsync();
    }
}
