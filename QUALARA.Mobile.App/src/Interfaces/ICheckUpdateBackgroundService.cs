/*
 * Contract for a background update check: Start is asynchronous, Stop synchronous.
 */
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
    public interface ICheckUpdateBackgroundService
    {
         Task Start();

         void Stop();
    }
}
