// Part of the replacement servers (stubs/Servers): the update service that 017 UpdateServiceClient
// calls (UpdateService/api/Update/LatestAvailableConfig and AvailableUpdates). Both answers are
// computed from the releases in the data folder and the version_history and graphics tables of the
// newest norlato.sqlite, wrapped in the JSON "Data" envelope the client unwraps.
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using QUALARA.Fennozo.Business.UpdateEntities;

namespace QUALARA.Stubs.Servers
{
    /// <summary>
    /// Both GET routes work from Releases.Latest, or answer 503 when there is no release.
    /// LatestAvailableConfig flags a newer database only when the latest database orders above the
    /// currentdb query value. AvailableUpdates falls back to the newest database when
    /// latestavailabledb is not one of the release's databases. It lists the package and info files
    /// for labels after currentdb up to that database, but only when currentdb is one of its
    /// labels; otherwise it adds the release file's size. Every file URL points at the requesting
    /// host.
    /// </summary>
    public static class UpdateService
    {
        public static void Map(WebApplication app, ServerData data)
        {
            app.MapGet("/UpdateService/api/Update/LatestAvailableConfig", (HttpRequest request) =>
            {
                var release = Releases.Latest(data);
                if (release == null)
                {
                    return NoRelease();
                }
                var dataConfig = Releases.DataConfig(release);
                string currentDb = request.Query["currentdb"];
                return Reply.Data(new ConfigResultViewModel
                {
                    AppConfig = data.ReadJson<AppConfigViewModel>("appConfig.json"),
                    DataConfig = dataConfig,
                    NewDatabaseUpdateAvailable = !string.IsNullOrWhiteSpace(currentDb) && Releases.Compare(dataConfig.LatestDatabase, currentDb) > 0
                });
            });

            app.MapGet("/UpdateService/api/Update/AvailableUpdates", (HttpRequest request) =>
            {
                var release = Releases.Latest(data);
                if (release == null)
                {
                    return NoRelease();
                }
                string currentDb = request.Query["currentdb"];
                string latestDb = request.Query["latestavailabledb"];
                if (!release.Databases.Contains(latestDb))
                {
                    latestDb = release.Databases.Last();
                }

                var (labels, graphics) = Releases.ReadDatabase(release.SelectionZip(latestDb));
                var result = new AvailableUpdateViewModel
                {
                    DatabaseSelectionFile = new DatabaseSelectionFileViewModel { Name = latestDb, Release = release.Name },
                    ReleaseFile = File.Exists(release.ReleaseFile) ? new ReleaseFileViewModel { Name = release.Name, Release = release.Name } : null
                };
                long total = Size(release.SelectionZip(latestDb));

                // A database of another release can only be brought up to date by the release file.
                if (labels.Contains(currentDb))
                {
                    var newer = labels.Where(l => Releases.Compare(l, currentDb) > 0 && Releases.Compare(l, latestDb) <= 0).ToList();
                    var files = graphics.Where(g => newer.Contains(g.UpdPackage)).Select(g => new DatabaseUpdateFileViewModel
                    {
                        Name = g.VehicleFileNr,
                        Release = g.Release,
                        Version = g.UpdVersion,
                        Status = g.UpdVersion == "1" ? "Added" : "Updated",
                        UpdatePackage = g.UpdPackage,
                        VehicleFileNr = g.VehicleFileNr
                    }).ToList();
                    var infoFiles = newer.Select(l => new DatabaseInfoFileViewModel { Name = l, Release = release.Name }).ToList();
                    total += files.Sum(f => Size(Path.Combine(release.Dir, f.UpdatePackage, f.FileName)))
                        + infoFiles.Sum(f => Size(Path.Combine(release.Dir, f.Name, f.FileName)));
                    result.DatabaseFiles = files;
                    result.DatabaseInfoFiles = infoFiles;
                }
                else if (result.ReleaseFile != null)
                {
                    total += Size(release.ReleaseFile);
                }

                // Each file's address in the blob container the download server also serves ({package}/{file}).
                var container = $"{request.Scheme}://{request.Host}/qualara-ios-production-data-updates/";
                result.DatabaseSelectionFile.Url = container + latestDb + "/" + result.DatabaseSelectionFile.FileName;
                foreach (var f in result.DatabaseFiles ?? Enumerable.Empty<DatabaseUpdateFileViewModel>()) f.Url = container + f.UpdatePackage + "/" + f.FileName;
                foreach (var f in result.DatabaseInfoFiles ?? Enumerable.Empty<DatabaseInfoFileViewModel>()) f.Url = container + f.Name + "/" + f.FileName;
                result.UpdateInfo = new UpdateInfoViewModel { TotalDownloadSize = total };
                return Reply.Data(result);
            });
        }

        private static long Size(string path) => File.Exists(path) ? new FileInfo(path).Length : 0;

        private static IResult NoRelease() => Reply.Data(new { StatusCode = 503, Message = "No data release in the data folder" }, 503);
    }
}
