/*
 * Contract for a background task that asynchronously downloads files, returning no value.
 */
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
    public interface IDownloadBackgroundTask
    {
         Task DownloadFiles();
    }
}
