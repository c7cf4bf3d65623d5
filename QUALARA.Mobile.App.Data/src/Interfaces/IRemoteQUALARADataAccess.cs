/*
 * Adds to the data access contract an initialiser taking a base address, with pool reset
 * defaulting to true.
 */
namespace QUALARA.Mobile.App.Data.Interfaces
{
    public interface IRemoteQUALARADataAccess : ICRSDataAccess
    {
        void Initialise(string baseAddress, bool resetPool = true);
    }
}
