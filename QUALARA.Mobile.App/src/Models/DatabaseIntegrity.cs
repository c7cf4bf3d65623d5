/*
 * Works out which installed database version can still be used when vehicle graphic .mpfz files
 * listed in the local database are absent from the Data folder on disk.
 * GetLatestInstalledIntegerDatabaseVersion compares the database's file list with the folder. Only
 * when files are missing does it read the version history, to pick the release just before the
 * first update package that owns a missing file. A null result set, or a release absent from the
 * history, is logged or reported, and the caller's current version comes back unchanged.
 */
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.Exceptions;
using QUALARA.Fennozo.Globals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    public class DatabaseIntegrity
    {
        private readonly IQualaraLogger logger;
        private readonly ILocalStorage storageService;
        /// <summary>
        /// Either supplied by the caller or created and opened in the constructor; every database
        /// read in this class goes through it.
        /// </summary>
        private readonly ILocalQUALARADataAccess qualaraDB;

        /// <summary>
        /// With no data access given, a local one is created and opened at QUALARAFunctions.DBPath. One
        /// passed in is used as is, so it must already be initialised.
        /// </summary>
        public DatabaseIntegrity(ILocalQUALARADataAccess localQUALARADataAccess = null)
        {
            storageService = DependencyService.Get<ILocalStorage>();

            if (localQUALARADataAccess == null)
            {
                var qualaraDataAccessFactory = new QUALARADataAccessFactory();
                qualaraDB = (ILocalQUALARADataAccess)qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE);
                qualaraDB.Initialise(QUALARAFunctions.DBPath, "", false);
            }
            else { qualaraDB = localQUALARADataAccess; }

            logger = DependencyService.Get<IQualaraLogManager>().GetLog();
        }

        /// <summary>
        /// Sometimes In some cases an MPFile doesn't exist.
        /// </summary>
        /// <returns>latest installed dbVersion, eg. 17900, which is not missing any MPFiles.</returns>
        public async Task<string> GetLatestInstalledIntegerDatabaseVersion(string currentInstalledDbVersion)
        {
            // Names only, without paths, so they compare directly with the names built by
            // ToMpfzFileName.
            IList<string> fileSystemMpfzFiles = await GetFileSystemMpfzFiles().ConfigureAwait(false);

            ResultSet<VehicleGraphic> vehicleGraphics = await qualaraDB.GetVehicleFileList().ConfigureAwait(false);
            // A null result set is the failure signal here; without a file list nothing can be
            // checked, so the given version is kept.
            if (vehicleGraphics == null) {
                logger.Error("GetVehicleFileList throw. Failed to GetLatestInstalledIntegerDatabaseVersion or verify it");
                return currentInstalledDbVersion;
            }

            var dbMpfzFiles = vehicleGraphics.Select(ToMpfzFileName);
            // Except works on sets with ordinal, case-sensitive string equality, so duplicates
            // collapse and a file differing only in letter case counts as missing.
            IList<string> missingFiles = SelectMissingFilesOnFileSystem(dbMpfzFiles, fileSystemMpfzFiles);
            // The version history is read only when at least one file is missing; with none, the
            // current version is returned as is.
            if (missingFiles.Any()) {
                ResultSet<VersionHistory> versionHistories = await qualaraDB.GetVersionHistory().ConfigureAwait(false);
                if (versionHistories == null) {
                    var exception = new ApplicationException("GetVersionHistory throw. Failed to GetLatestInstalledIntegerDatabaseVersion. Keeping the database corrupt.");
                    QUALARAFunctions.LogAndReportException(exception);

                    return currentInstalledDbVersion;
                }

                // The oldest history entry by Id whose label is the update package of some
                // graphic; it anchors the search below.
                string firstReleaseOfCurrentDbVersion = GetFirstDbOfCurrentVersion(vehicleGraphics, versionHistories);

                // When no graphic's package matched, the anchor label is null, and this check
                // passes only if some history row has a null label.
                if (IsDatabaseReleaseInVersionHistories(firstReleaseOfCurrentDbVersion, versionHistories)) {
                    return GetLatestNotCorruptedInstalledVersion(vehicleGraphics, missingFiles, versionHistories, firstReleaseOfCurrentDbVersion);
                }
                else { 
                    var exception = new ApplicationException(currentInstalledDbVersion + "'s versionHistory table does not have any references to " + firstReleaseOfCurrentDbVersion + ". Keeping the database corrupt.");
                    QUALARAFunctions.LogAndReportException(exception);
                    return currentInstalledDbVersion; 
                }
            }

            return currentInstalledDbVersion;
        }

        /// <summary>
        /// Walks the history from the anchor upward in Id order and returns the label just before
        /// the first release whose update package owns a missing graphic. Example: history A(1),
        /// B(2), C(3) with anchor A; a missing file in package C gives B, while a missing file in
        /// package A leaves nothing before it, so A itself is returned. Single throws if the anchor
        /// label occurs more than once.
        /// </summary>
        private static string GetLatestNotCorruptedInstalledVersion(ResultSet<VehicleGraphic> vehicleGraphics, IList<string> missingFiles, ResultSet<VersionHistory> versionHistories, string firstReleaseOfCurrentDbVersion)
        {
            var firstReleasedVersion = versionHistories.Single(version => version.Label == firstReleaseOfCurrentDbVersion);
            var orderedVersions = versionHistories
                .Where(version => version.Id >= firstReleasedVersion.Id)
                .OrderBy(x => x.Id);

            var missingGraphics = vehicleGraphics
                .Where(graphic => IsMissingGraphic(graphic, missingFiles))
                .ToList();
            // If any missing graphic has a blank package, it is reported and the anchor label
            // becomes the only corrupted label, which makes the result the anchor itself.
            var corruptedUpdatePackageLabels = GetDistinctUpdatePackageLabels(missingGraphics, LogAndFallbackTo(firstReleasedVersion.Label));
            
            // When no entry from the anchor onward carries a corrupted label, the anchor label is
            // used, which again yields the anchor as the result.
            var firstCorruptedUpdatePackage = orderedVersions.FirstOrDefault(version => IsCorruptedVersion(version, corruptedUpdatePackageLabels))?.Label
                ?? firstReleasedVersion.Label;

            return (orderedVersions
                .TakeWhile(version => version.Label != firstCorruptedUpdatePackage)
                .LastOrDefault() ?? firstReleasedVersion).Label;
        }

        private async Task<IList<string>> GetFileSystemMpfzFiles()
        {
            // Directory.GetFiles returns full paths; they are trimmed to file names on the next
            // line.
            var fileSystemMpfzFiles = System.IO.Directory.GetFiles(await storageService.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Data", true), "*.mpfz");
            return fileSystemMpfzFiles.Select(System.IO.Path.GetFileName).ToList();
        }

        /// <summary>
        /// Must produce the exact on-disk name, because missing files are found by string
        /// comparison and IsMissingGraphic builds the same name again.
        /// </summary>
        private static string ToMpfzFileName(VehicleGraphic vehicleGraphic) => $"{vehicleGraphic.VehicleGraphicVehicleFileNr}{".mpfz"}";

        private static IList<string> SelectMissingFilesOnFileSystem(IEnumerable<string> dbMpfzFiles, IEnumerable<string> fileSystemMpfzFiles) 
            => dbMpfzFiles.Except(fileSystemMpfzFiles).ToList();

        private static string GetFirstDbOfCurrentVersion(IEnumerable<VehicleGraphic> vehicleGraphics, IEnumerable<VersionHistory> versions)
        {
            var uniqueUpdateVersions = vehicleGraphics.Select(graphic => graphic.VehicleGraphicUpdPackage).Distinct();
            return versions
                .Where(version => uniqueUpdateVersions.Contains(version.Label))
                .OrderBy(x => x.Id)
                .FirstOrDefault()?.Label;
        }

        private static bool IsDatabaseReleaseInVersionHistories(string dbReleaseVersion, IEnumerable<VersionHistory> versionHistories)
            => versionHistories.Any(version => version.Label == dbReleaseVersion);

        private static bool IsMissingGraphic(VehicleGraphic graphic, IEnumerable<string> missingFiles) => missingFiles.Contains(graphic.VehicleGraphicVehicleFileNr + ".mpfz");

        private static bool IsCorruptedVersion(VersionHistory version, IEnumerable<string> corruptedUpdatePackageLabels) => corruptedUpdatePackageLabels.Any(label => label == version.Label);
        /// <summary>
        /// Fallback will not fix anything...
        /// We will just be able to inform what is wrong.
        /// </summary>
        /// <param name="missingGraphics"></param>
        /// <returns></returns>
        private static IEnumerable<string> GetDistinctUpdatePackageLabels(List<VehicleGraphic> missingGraphics, Func<VehicleGraphic, string> falbackLabel)
        {
            // The fallback runs once, for the first blank-package graphic, so only that graphic is
            // reported even if several are blank.
            return missingGraphics.Any(HasCorruptedFields)
               ? new[] { falbackLabel(missingGraphics.First(HasCorruptedFields)) }
               : missingGraphics.Select(graphic => graphic.VehicleGraphicUpdPackage).Distinct();
        }

        private static bool HasCorruptedFields(VehicleGraphic graphic) => string.IsNullOrWhiteSpace(graphic.VehicleGraphicUpdPackage);
        /// <summary>
        /// Returns a closure; nothing is logged until GetDistinctUpdatePackageLabels invokes it.
        /// </summary>
        private static Func<VehicleGraphic, string> LogAndFallbackTo(string updatePackageLabel)
        => vehicleGraphic =>
        {
            LogCorruptedGraphic(vehicleGraphic);
            return updatePackageLabel;
        };
        private static void LogCorruptedGraphic(VehicleGraphic vehicleGraphic)
        {
            var exception = new CorruptedVehicleGraphicException(
                vehicleGraphic,
                $"{nameof(VehicleGraphic)} is corrupted. VehicleGraphicUpdPackage is empty. "
                + $"VehicleGraphicVehicleFileNr: '{vehicleGraphic.VehicleGraphicVehicleFileNr}' "
                + $"{nameof(vehicleGraphic.VehicleGraphicID)}: '{vehicleGraphic.VehicleGraphicID}' "
                + $"{nameof(vehicleGraphic.VehicleGraphicRelease)}: '{vehicleGraphic.VehicleGraphicRelease}'"
            );
            QUALARAFunctions.LogAndReportException(exception);
        }
    }
}
