// Part of DataGen: writes the replacement update server's data (stubs/Servers/data) from
// vehicles.sql and update.sql: for each database version a norlato_{db}.zip (one entry,
// norlato.sqlite) and update_list_{db}.xml, one {vehicle_file_nr}.mpfz (one entry, the .mpf written
// by 020's writer) per vehicle file and version, the release file, dataConfig.json, and the small
// PDF documents the download server hands out.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Data.Sqlite;

namespace DataGen
{
    /// <summary>
    /// Builds two databases in a temporary folder: one from vehicles.sql, and one with update.sql
    /// applied as well. It then rebuilds the release folder named by the latest database's release
    /// value. For each database, base first, it zips the database under the label of its last
    /// version_history row, writes that version's update list, and writes and zips a sheet for
    /// every vehicle row into the folder named by its upd_package. Sheets share one working folder
    /// keyed by file number, so the latest database's pass overwrites earlier sheets before the
    /// release zip collects them. dataConfig.json takes its size from that zip and its first and
    /// last labels from version_history. Fixed-title PDFs are then written for the document server.
    /// </summary>
    public static class ServerDataWriter
    {
        // Fixed entry times keep regenerated archives byte-identical.
        private static readonly DateTimeOffset EntryTime = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);

        public static void Write(string dataDir, string sqlDir)
        {
            var work = Path.Combine(Path.GetTempPath(), "qualara-datagen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                var baseDb = Path.Combine(work, "base.sqlite");
                var latestDb = Path.Combine(work, "latest.sqlite");
                SqlBuild.Build(baseDb, Path.Combine(sqlDir, "vehicles.sql"));
                SqlBuild.Build(latestDb, Path.Combine(sqlDir, "vehicles.sql"), Path.Combine(sqlDir, "update.sql"));

                string release = Scalar(latestDb, "SELECT DISTINCT release FROM graphics");
                var releaseDir = Path.Combine(dataDir, "QUALARAUpdates", release);
                if (Directory.Exists(releaseDir))
                {
                    Directory.Delete(releaseDir, true);
                }
                var mpfDir = Path.Combine(work, "mpf");
                Directory.CreateDirectory(mpfDir);

                foreach (var db in new[] { baseDb, latestDb })
                {
                    var label = Scalar(db, "SELECT label FROM version_history ORDER BY id DESC LIMIT 1");
                    var dbDir = Path.Combine(releaseDir, label);
                    Directory.CreateDirectory(dbDir);
                    Zip(Path.Combine(dbDir, "norlato_" + label + ".zip"), ("norlato.sqlite", db));
                    WriteUpdateList(db, label, Path.Combine(dbDir, "update_list_" + label + ".xml"));

                    foreach (var row in Rows(db, @"SELECT g.vehicle_file_nr, g.upd_version, g.upd_package, ma.make || ' ' || mo.model || ' ' || mi.info
                        FROM graphics g JOIN vehicles v ON v.graphic_id = g.id JOIN makes ma ON ma.id = v.make_id
                        JOIN models mo ON mo.id = v.model_id JOIN model_info mi ON mi.id = v.model_info_id"))
                    {
                        var mpf = Path.Combine(mpfDir, row[0] + ".mpf");
                        MpfWriter.Write(mpf, $"{row[3]} (v{row[1]})");
                        Directory.CreateDirectory(Path.Combine(releaseDir, row[2]));
                        Zip(Path.Combine(releaseDir, row[2], row[0] + ".mpfz"), (row[0] + ".mpf", mpf));
                    }
                }

                // The latest sheets are the ones left in mpfDir.
                Zip(Path.Combine(releaseDir, "release_" + release + ".zip"),
                    new[] { ("norlato.sqlite", latestDb) }.Concat(Directory.GetFiles(mpfDir).OrderBy(f => f).Select(f => (Path.GetFileName(f), f))).ToArray());

                var configDir = Path.Combine(dataDir, "QUALARAUpdates", "uwp", "2.0.0.0");
                Directory.CreateDirectory(configDir);
                var labels = Rows(latestDb, "SELECT label FROM version_history ORDER BY id").Select(r => r[0]).ToList();
                File.WriteAllText(Path.Combine(configDir, "dataConfig.json"),
                    "{\"DataRelease\":\"" + release + "\",\"LatestDatabase\":\"" + labels.Last() + "\",\"ReleaseFileName\":\"release_" + release + ".zip\",\"ReleaseFileSize\":"
                    + new FileInfo(Path.Combine(releaseDir, "release_" + release + ".zip")).Length + ",\"FirstUpdate\":\"" + labels.First() + "\",\"FinalUpdate\":false}\n");

                foreach (var (folder, file, title) in new[]
                {
                    ("faq/enu", "faq_enu.pdf", "QUALARA FAQ"),
                    ("license_agreements/enu", "license_agreement_enu.pdf", "QUALARA licence agreement"),
                    ("Privacy_Policy/enu", "Fennozo_Privacy_Policy_enu.pdf", "Privacy policy"),
                    ("kb/1001", "towing.pdf", "Towing the vehicle (rec_id 1001)"),
                    ("kb/1001", "hv_disconnect.pdf", "Disabling the vehicle (rec_id 1001)"),
                    ("kb/1003", "hv_disconnect.pdf", "High-voltage disconnect (rec_id 1003)")
                })
                {
                    var dir = Path.Combine(dataDir, "qualara-documents", folder);
                    Directory.CreateDirectory(dir);
                    File.WriteAllBytes(Path.Combine(dir, file), Pdf(title));
                }
            }
            finally
            {
                SqliteConnection.ClearAllPools();
                Directory.Delete(work, true);
            }
        }

        /// <summary>update_list_{label}.xml: the vehicles whose sheet came with this version.</summary>
        private static void WriteUpdateList(string db, string label, string path)
        {
            var infos = Rows(db, @"SELECT ma.make || ' ' || mo.model || ' ' || mi.info, v.region_id, g.upd_version, v.rec_id
                FROM vehicles v JOIN graphics g ON g.id = v.graphic_id JOIN makes ma ON ma.id = v.make_id
                JOIN models mo ON mo.id = v.model_id JOIN model_info mi ON mi.id = v.model_info_id
                WHERE g.upd_package = $label ORDER BY v.rec_id", ("$label", label))
                .Select(r => new XElement("vehicle_info",
                    new XElement("desc", r[0]), new XElement("region", r[1]), new XElement("reason", r[2] == "1" ? "new" : "updated"),
                    new XElement("rec_ids", new XElement("rec_id", r[3]))));
            new XDocument(new XElement("update_list", new XAttribute("version", label),
                new XElement("product", new XAttribute("target", "QUALARA"), infos))).Save(path);
        }

        private static void Zip(string path, params (string Name, string File)[] entries)
        {
            File.Delete(path);
            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var (name, file) in entries)
                {
                    var entry = archive.CreateEntry(name, CompressionLevel.Optimal);
                    entry.LastWriteTime = EntryTime;
                    using (var target = entry.Open())
                    using (var source = File.OpenRead(file))
                    {
                        source.CopyTo(target);
                    }
                }
            }
        }

        private static string Scalar(string db, string sql) => Rows(db, sql).First()[0];

        private static List<string[]> Rows(string db, string sql, params (string Name, string Value)[] parameters)
        {
            var rows = new List<string[]>();
            using (var connection = new SqliteConnection($"Data Source={db};Mode=ReadOnly;Pooling=False"))
            using (var command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                foreach (var (name, value) in parameters)
                {
                    command.Parameters.AddWithValue(name, value);
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray());
                    }
                }
            }
            return rows;
        }

        /// <summary>A one-page PDF showing <paramref name="title"/>.</summary>
        private static byte[] Pdf(string title)
        {
            var text = title.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = $"BT /F1 18 Tf 72 720 Td ({text}) Tj ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {content.Length} >>\nstream\n{content}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
