/*
 * Contract that asynchronously returns the local update folder path to the database.
 */
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
	public interface IContentProviderService
    {
        Task<string> GetLocalUpdateFolderPathToDatabase();
    }
    
}
