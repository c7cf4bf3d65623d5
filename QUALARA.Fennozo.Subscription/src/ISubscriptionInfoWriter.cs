using System.Threading.Tasks;

namespace QUALARA.Fennozo.Subscription {    
    /// <summary>
    /// Provides an abstraction for the subscription info storage writting.
    /// </summary>
    public interface ISubscriptionInfoWriter {
        /// <summary>
        /// Writes the subscription info to the data source.
        /// </summary>
        /// <returns>Returns task with an error.</returns>
        Task<int> WriteSubscriptionInfo(SubscriptionInfo info);
    }
}
