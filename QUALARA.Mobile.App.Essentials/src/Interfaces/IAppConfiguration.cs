/*
 * Declares an asynchronous lookup of a configuration value by key that can be cancelled with a
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    public interface IAppConfiguration
    {
        [ItemCanBeNull]
        Task<string> GetConfigurationByKeyAsync([NotNull]string key, CancellationToken cancellationToken);
    }
}
