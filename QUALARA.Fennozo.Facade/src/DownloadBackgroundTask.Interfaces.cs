/*
 * Declares a background download task that runs through one awaitable Start call.
 */
using System.Threading.Tasks;

namespace QUALARA.Fennozo.Facade
{
    public interface IDownloadBackgroundTask
    {
        Task Start();
    }
}
