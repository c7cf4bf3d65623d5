// Part of the replacement servers (stubs/Servers): the download server that 001 DrasaZo talks to.
// Serves files below data/QUALARAUpdates and data/qualara-documents with Content-Length and Range
// requests (206); dataConfig.json for a config path that has no file of its own is computed from
// the newest release present. The same files are also served under the blob-storage container
// path 012 builds (qualara-ios-production-data-updates/{package}/{file}). Missing files get 404
// with the JSON error body DownloadApi reads.
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace QUALARA.Stubs.Servers
{
    public static class Downloads
    {
        public static void Map(WebApplication app, ServerData data)
        {
            app.MapGet("/QUALARAUpdates/{**path}", (string path) => Serve(data, "QUALARAUpdates/" + path));
            app.MapGet("/qualara-documents/{**path}", (string path) => Serve(data, "qualara-documents/" + path));
            // The blob container 012 BackgroundUpdateFacade.ToAzureUrl addresses: {package}/{file}, without the data release.
            app.MapGet("/qualara-ios-production-data-updates/{package}/{file}", (string package, string file) =>
            {
                var release = Releases.Scan(data).LastOrDefault(r => File.Exists(Path.Combine(r.Dir, package, file)));
                return Serve(data, release == null ? "QUALARAUpdates/" + package + "/" + file : Path.Combine("QUALARAUpdates", release.Name, package, file));
            });
        }

        private static IResult Serve(ServerData data, string relative)
        {
            var file = data.PathOf(relative);
            if (file != null && File.Exists(file))
            {
                return Results.File(file, ContentType(file), enableRangeProcessing: true);
            }

            if (file != null && Path.GetFileName(file) == "dataConfig.json")
            {
                var release = Releases.Latest(data);
                if (release != null)
                {
                    return Reply.Body(JsonConvert.SerializeObject(Releases.DataConfig(release)), "application/json");
                }
            }

            return Reply.Body(JsonConvert.SerializeObject(new { error = "The server can't find " + relative }), "application/json", 404);
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json": return "application/json";
                case ".xml": return "application/xml";
                case ".pdf": return "application/pdf";
                case ".zip": return "application/zip";
                default: return "application/octet-stream";
            }
        }
    }
}
