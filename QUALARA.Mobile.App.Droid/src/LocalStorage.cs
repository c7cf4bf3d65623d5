/*
 * Resolves Android file-system locations for the shared app code and is registered with the
 * Xamarin.Forms DependencyService as its ILocalStorage implementation. Internal paths come from
 * the app context's FilesDir, which the static helpers also give to the logging setup. For
 * external storage, only a removable, non-emulated volume from GetExternalFilesDirs counts.
 * GetSubFolderPathAsync runs a three-step state machine: pick the base directory, check whether
 * the sub folder exists, then optionally create it. The update-folder methods share one recursive
 * search from the primary external storage root for a directory named crsupdates. They use it both
 * to locate a database file and to empty that folder.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Droid;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;

[assembly: Dependency(typeof(LocalStorage))]
namespace QUALARA.Mobile.App.Droid
{
    public class LocalStorage : ILocalStorage
    {
        /// <summary>
        /// Built once per instance; creating NLogManager here also replaces the process-wide NLog
        /// configuration.
        /// </summary>
        private IQualaraLogger _logger = new NLogManager().GetLog();

        /// <summary>
        /// True only when some external files directory sits on a removable, non-emulated volume
        /// with a non-blank path. The scan runs on a pool thread, and any exception leaves the
        /// result false. Mount state is not checked here, unlike in GetSubFolderPathAsync.
        /// </summary>
        public async Task<bool> ExternalStorageAvailableAsync()
        {
            var extStorageAvailable = false;

            await Task.Run(() =>
            {
                try
                {
                    var dirs = Android.App.Application.Context.GetExternalFilesDirs(null);
                    foreach (var dir in dirs)
                    {
                        var removable = Android.OS.Environment.InvokeIsExternalStorageRemovable(dir);
                        var emulated = Android.OS.Environment.InvokeIsExternalStorageEmulated(dir);

                        if (removable == true && emulated == false)
                        {
                            var rootPath = dir.AbsolutePath;
                            // A blank path stops the search at the first qualifying volume without
                            // trying later ones, so the result stays false.
                            if (string.IsNullOrWhiteSpace(rootPath))
                            {
                                break;
                            }

                            extStorageAvailable = true;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Ignore
                }
            });

            return extStorageAvailable;
        }

        /// <summary>
        /// Same path as the static GetLocalFolder, reached through the interface by shared code
        /// such as NLogManager.GetLogFiles.
        /// </summary>
        public string GetCurrentLocalFolderPath()
        {
            return Android.App.Application.Context.FilesDir.AbsolutePath;
        }

        /// <summary>
        /// Only builds the path string; the Data and Temp folders are not created here.
        /// </summary>
        public static string GetDataFolder()
        {
            var localFolder = GetLocalFolder();
            return Path.Combine(localFolder, "Data");
        }

        public static string GetTempFolder()
        {
            var localFolder = GetLocalFolder();
            return Path.Combine(localFolder, "Temp");
        }

        /// <summary>
        /// Internal so NLogManager can place Log.txt here without going through DependencyService.
        /// </summary>
        internal static string GetLocalFolder()
        {
            return Android.App.Application.Context.FilesDir.AbsolutePath;
        }

        /// <summary>
        /// Returns the full path of subFolder under local or external app storage. It returns an
        /// empty string when no base directory qualifies, when the folder is missing and
        /// createFolder is false, or when creation fails. The states run 1 to 3. Setting STATE to
        /// NUM_STATES before the STATE++ at the end of the loop exits it and skips the remaining
        /// steps. Example: local storage, "Data", folder absent, createFolder true. State 1 sets
        /// folderPath to FilesDir/Data, state 2 finds it missing, and state 3 creates it and
        /// returns that path.
        /// </summary>
        public async Task<string> GetSubFolderPathAsync(StorageType type, string subFolder, bool createFolder)
        {
            var subFolderPath = string.Empty;
            Java.IO.File baseDirectory = null;
            var folderPath = string.Empty;
            var folderExists = false;

            var STATE = 1;
            var error = 0;
            var NUM_STATES = 3;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        switch (type)
                        {
                            // Any StorageType value not listed falls to default and uses internal
                            // storage.
                            case StorageType.STORAGE_LOCAL:
                            default:
                                baseDirectory = Android.App.Application.Context.FilesDir;
                                break;
                            case StorageType.STORAGE_EXTERNAL:
                                try
                                {
                                    var dirs = Android.App.Application.Context.GetExternalFilesDirs(null);
                                    foreach (var dir in dirs)
                                    {
                                        var removable = Android.OS.Environment.InvokeIsExternalStorageRemovable(dir);
                                        var emulated = Android.OS.Environment.InvokeIsExternalStorageEmulated(dir);
                                        var state = Android.OS.Environment.GetExternalStorageState(dir);

                                        // Here the volume must also be mounted. If none qualifies,
                                        // baseDirectory stays null.
                                        if (removable == true && emulated == false && state.Equals(Android.OS.Environment.MediaMounted))
                                        {
                                            baseDirectory = dir;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Ignore
                                }

                                break;
                        }

                        if (baseDirectory != null)
                        {
                            folderPath = Path.Combine(baseDirectory.AbsolutePath, subFolder);
                        }
                        else
                        {
                            // With no base directory, skip straight to the end so the empty string
                            // is returned.
                            STATE = NUM_STATES; // End
                        }

                        break;
                    case 2:
                        if (!string.IsNullOrWhiteSpace(folderPath))
                        {
                            folderExists = Directory.Exists(folderPath);
                            // An existing folder is returned as it is, and creation is skipped.
                            if (folderExists)
                            {
                                subFolderPath = folderPath;

                                STATE = NUM_STATES; // End
                            }
                        }

                        break;
                    case 3:
                        // Directory.CreateDirectory also creates any missing parent folders of a
                        // nested subFolder. The path is returned only if the result reports that
                        // it exists.
                        if (folderExists == false)
                        {
                            if (createFolder)
                            {
                                try
                                {
                                    await Task.Run(() =>
                                    {
                                        var dirInfo = Directory.CreateDirectory(folderPath);
                                        if (dirInfo != null && dirInfo.Exists)
                                        {
                                            subFolderPath = folderPath;
                                        }
                                    });
                                }
                                catch (Exception ex)
                                {
                                    // Ignore
                                }
                            }
                        }
                        break;
                }

                STATE++;
            }

            return subFolderPath;
        }

        /// <summary>
        /// Walks the whole primary external storage tree, depth first, for the update folder. With
        /// pathOnly it returns the folder path; otherwise it returns the path of the first matching
        /// database file inside it. Returns empty if nothing is found. It also returns empty, after
        /// logging, when storage is not mounted or the search throws.
        /// </summary>
        public async Task<string> GetLocalUpdateFolderPathToDatabase(bool pathOnly = false)
        {
            var localDbPath = string.Empty;

            var extStorageState = Android.OS.Environment.ExternalStorageState;

            // Check extStorageState is MOUNTED
            if (extStorageState.Equals(Android.OS.Environment.MediaMounted))
            {
                try
                {
                    var rootExternalStorageDir = Android.OS.Environment.ExternalStorageDirectory;  // Android RootPath

                    localDbPath = await getLocalUpdateFolderPathToDatabase(rootExternalStorageDir, pathOnly);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"GetLocalUpdateFolderPathToDatabase caused exception: {ex.Message}");
                }
            }
            else
            {
                _logger.Error($"ExternalStorageState returned: {extStorageState}");
            }

            return localDbPath;
        }

        /// <summary>
        /// A non-directory yields empty. A directory named crsupdates (any case) is checked only
        /// for its direct entries and is not descended into. Any other directory recurses into each
        /// child in List order and stops at the first non-blank result. A crsupdates folder with no
        /// matching file returns empty, so the search goes on in sibling folders.
        /// </summary>
        private async Task<string> getLocalUpdateFolderPathToDatabase(Java.IO.File file, bool pathOnly = false)
        {
            var localUpdateFolderPathToDatabase = string.Empty;

            if (file.IsDirectory)
            {
                // List returns null when the directory cannot be read; the empty array turns that
                // into having no children.
                var files = file.List() ?? new string[0];

                if (file.Name.Equals("crsupdates", StringComparison.OrdinalIgnoreCase))
                {
                    if (pathOnly)
                    {
                        localUpdateFolderPathToDatabase = file.AbsolutePath;
                    }
                    else
                    {
                        foreach (var f in files)
                        {
                            var filePath = new Java.IO.File(file.AbsolutePath + "/" + f);
                            // Accepts the plain sqlite file or a zip archive such as
                            // "norlato_2.zip"; when several match, the first name in
                            // List order wins.
                            if (filePath.Name.Equals("norlato.sqlite", StringComparison.OrdinalIgnoreCase) ||
                                (filePath.Name.StartsWith("norlato_", StringComparison.OrdinalIgnoreCase) &&
                                    filePath.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)))
                            {
                                // Local QUALARA Update directory path with database file
                                localUpdateFolderPathToDatabase = filePath.AbsolutePath;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var f in files)
                    {
                        var subChildFile = new Java.IO.File(file.AbsolutePath + "/" + f);

                        var localFolderPath = await getLocalUpdateFolderPathToDatabase(subChildFile, pathOnly);

                        // Overwritten for every child, so only a non-blank result ends the loop
                        // early. If every child yields empty, the result stays empty.
                        localUpdateFolderPathToDatabase = localFolderPath;

                        if (!string.IsNullOrWhiteSpace(localUpdateFolderPathToDatabase))
                        {
                            break;
                        }
                    }
                }
            }

            return localUpdateFolderPathToDatabase;
        }

        /// <summary>
        /// Deletes the direct entries of the update folder found by the same search with pathOnly
        /// set. Returns true when every entry was deleted, including an empty folder (0 == 0). It
        /// also returns true when external storage is not mounted, because clean starts as true.
        /// Returns false when the folder is not found, on an exception, or when any delete fails,
        /// e.g. 3 entries with 2 deleted.
        /// </summary>
        public async Task<bool> CleanLocalUpdateFolderAsync()
        {
            var clean = true;
            var deleted = 0;
            var total = 0;

            var extStorageState = Android.OS.Environment.ExternalStorageState;

            // Check extStorageState is MOUNTED
            if (extStorageState.Equals(Android.OS.Environment.MediaMounted))
            {
                try
                {
                    var rootExternalStorageDir = Android.OS.Environment.ExternalStorageDirectory;  // Android RootPath

                    var localFolderPath = await getLocalUpdateFolderPathToDatabase(rootExternalStorageDir, true);

                    if (!string.IsNullOrEmpty(localFolderPath))
                    {
                        var updateFolderDir = new Java.IO.File(localFolderPath);

                        if (updateFolderDir.IsDirectory)
                        {
                            var files = updateFolderDir.List();
                            total = files.Length;

                            foreach (var f in files)
                            {
                                var file = new Java.IO.File(updateFolderDir.AbsolutePath + "/" + f);
                                if (file.Delete())
                                {
                                    deleted++;
                                }
                            }
                        }

                        clean = deleted == total;
                    }
                    else
                    {
                        clean = false;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"CleanLocalUpdateFolderAsync caused exception: {ex.Message}");
                    clean = false;
                }
            }

            return clean;
        }
    }
}
