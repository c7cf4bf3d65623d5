using System.Threading.Tasks;

namespace QUALARA.Fennozo.Subscription {
    /// <summary>
    /// Provides the abstraction needed to read a subscription info from a data source.
    /// </summary>
    public interface ISubscriptionInfoReader {
        /// <summary>
        /// Reads the subscription info that comes from a data source.
        /// </summary>
        Task<int> ReadSubscriptionInfo(SubscriptionInfo info);

        /// <summary>
        /// Validates if the subscription info source exist.
        /// </summary>
        Task<bool> SourceExist();

        /// <summary>
        /// Determine if the subscription info that comes from a data source is compromised.
        /// </summary>
        Task<BoolResult> IsCompromised();

        /// <summary>
        /// Remove the actual subscription file.
        /// </summary>
        Task<int> RemoveSubscriptionInfo();
    }
}
