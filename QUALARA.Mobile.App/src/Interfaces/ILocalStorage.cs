/*
 * Contract for locating local storage folders, checking external storage and cleaning the update
 * folder; only GetCurrentLocalFolderPath is synchronous.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Local Storage Folder service.
    /// </summary>
    public interface ILocalStorage
    {
        string GetCurrentLocalFolderPath();

        Task<string> GetSubFolderPathAsync(StorageType type, string subFolder, bool createFolder);

        Task<bool> ExternalStorageAvailableAsync();

        /// <summary>
        /// Omitting pathOnly passes false.
        /// </summary>
        Task<string> GetLocalUpdateFolderPathToDatabase(bool pathOnly = false);

        Task<bool> CleanLocalUpdateFolderAsync();
    }
}
