// Part of the replacement servers (stubs/Servers): the data releases present in the data folder,
// laid out as the download server serves them:
//   QUALARAUpdates/{release}/{db}/norlato_{db}.zip (one entry: norlato.sqlite), update_list_{db}.xml
//   QUALARAUpdates/{release}/{upd_package}/{vehicle_file_nr}.mpfz, QUALARAUpdates/{release}/release_{release}.zip
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Microsoft.Data.Sqlite;
using QUALARA.Fennozo.Business.UpdateEntities;

namespace QUALARA.Stubs.Servers
{
    /// <summary>
    /// Scan treats each subfolder of QUALARAUpdates as a release and keeps only releases with at
    /// least one database folder holding its norlato zip. It orders both releases and databases
    /// with Compare, so Latest is the highest-ordered release: for example "10" comes after "9"
    /// because both parse as numbers. DataConfig takes the first and last database of that order.
    /// ReadDatabase extracts the zip's first entry into a temp cache, once per zip name, write time
    /// and size. It then reads the version labels by id and the distinct graphics rows by vehicle
    /// file number.
    /// </summary>
    public class Release
    {
        public string Name;
        public string Dir;
        /// <summary>Database versions that have a norlato zip, oldest first.</summary>
        public List<string> Databases;

        public string SelectionZip(string db) => Path.Combine(Dir, db, "norlato_" + db + ".zip");

        public string ReleaseFile => Path.Combine(Dir, "release_" + Name + ".zip");
    }

    public class GraphicRow
    {
        public string VehicleFileNr;
        public string UpdVersion;
        public string UpdPackage;
        public string Release;
    }

    public static class Releases
    {
        /// <summary>Numbers compare as numbers, dotted versions as versions, anything else ordinally.</summary>
        public static int Compare(string a, string b)
        {
            if (long.TryParse(a, out var la) && long.TryParse(b, out var lb))
            {
                return la.CompareTo(lb);
            }
            if (Version.TryParse(a, out var va) && Version.TryParse(b, out var vb))
            {
                return va.CompareTo(vb);
            }
            return string.CompareOrdinal(a, b);
        }

        public static List<Release> Scan(ServerData data)
        {
            var root = Path.Combine(data.Root, "QUALARAUpdates");
            if (!Directory.Exists(root))
            {
                return new List<Release>();
            }
            return Directory.GetDirectories(root)
                .Select(dir => new Release
                {
                    Name = Path.GetFileName(dir),
                    Dir = dir,
                    Databases = Directory.GetDirectories(dir).Select(Path.GetFileName)
                        .Where(db => File.Exists(Path.Combine(dir, db, "norlato_" + db + ".zip")))
                        .OrderBy(db => db, Comparer<string>.Create(Compare)).ToList()
                })
                .Where(r => r.Databases.Count > 0)
                .OrderBy(r => r.Name, Comparer<string>.Create(Compare)).ToList();
        }

        public static Release Latest(ServerData data) => Scan(data).LastOrDefault();

        public static DataConfigViewModel DataConfig(Release release)
        {
            var releaseFile = new FileInfo(release.ReleaseFile);
            return new DataConfigViewModel
            {
                DataRelease = release.Name,
                LatestDatabase = release.Databases.Last(),
                FirstUpdate = release.Databases.First(),
                ReleaseFileName = releaseFile.Exists ? releaseFile.Name : null,
                ReleaseFileSize = releaseFile.Exists ? (ulong)releaseFile.Length : 0,
                FinalUpdate = false
            };
        }

        /// <summary>Version labels (oldest first) and graphics of a database release.</summary>
        public static (List<string> Labels, List<GraphicRow> Graphics) ReadDatabase(string selectionZip)
        {
            var cache = Path.Combine(Path.GetTempPath(), "qualara-servers");
            Directory.CreateDirectory(cache);
            var info = new FileInfo(selectionZip);
            var dbFile = Path.Combine(cache, $"{Path.GetFileNameWithoutExtension(info.Name)}-{info.LastWriteTimeUtc.Ticks}-{info.Length}.sqlite");
            if (!File.Exists(dbFile))
            {
                // Extracted under a name of its own first, so a parallel request never reads half a file.
                var part = dbFile + "." + Guid.NewGuid().ToString("N");
                using (var zip = ZipFile.OpenRead(selectionZip))
                {
                    zip.Entries[0].ExtractToFile(part, true);
                }
                try
                {
                    File.Move(part, dbFile);
                }
                catch (IOException)
                {
                    File.Delete(part);
                }
            }

            var labels = new List<string>();
            var graphics = new List<GraphicRow>();
            using (var connection = new SqliteConnection($"Data Source={dbFile};Mode=ReadOnly;Pooling=False"))
            {
                connection.Open();
                using (var command = new SqliteCommand("SELECT label FROM version_history ORDER BY id", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        labels.Add(reader.GetString(0));
                    }
                }
                using (var command = new SqliteCommand("SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release FROM graphics ORDER BY vehicle_file_nr", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        graphics.Add(new GraphicRow { VehicleFileNr = reader.GetString(0), UpdVersion = reader.GetString(1), UpdPackage = reader.GetString(2), Release = reader.GetString(3) });
                    }
                }
            }
            return (labels, graphics);
        }
    }
}
