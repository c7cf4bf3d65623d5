/*
 * Adds to the data access contract an initialiser taking a connection string and optional
 * language.
 */
namespace QUALARA.Mobile.App.Data.Interfaces
{
    public interface ILocalQUALARADataAccess : ICRSDataAccess
    {
        void Initialise(string dbConnection, string languageAbbreviation = "", bool resetPool = false);
    }
}
