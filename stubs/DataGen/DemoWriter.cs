// Part of DataGen: writes the app's demo package (004's embedded resource QUALARA.Mobile.App.Data.demo.obb):
// a zip holding qualara_demo.sqlite (built from vehicles.sql) and one {vehicle_file_nr}.mpf per vehicle
// file, written by 020's writer.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Microsoft.Data.Sqlite;

namespace DataGen
{
    /// <summary>
    /// Builds the demo database from vehicles.sql in a temporary folder. It writes one sheet per
    /// vehicle file, titled with the smallest make, model and info text among that file's vehicles.
    /// It then zips the database and the sheets into the output package and deletes the folder.
    /// </summary>
    public static class DemoWriter
    {
        public static void Write(string outObb, string sqlDir)
        {
            var work = Path.Combine(Path.GetTempPath(), "qualara-demo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                var db = Path.Combine(work, "qualara_demo.sqlite");
                SqlBuild.Build(db, Path.Combine(sqlDir, "vehicles.sql"));
                var entries = new List<(string Name, string File)> { ("qualara_demo.sqlite", db) };
                using (var connection = new SqliteConnection($"Data Source={db};Pooling=False;Mode=ReadOnly"))
                {
                    connection.Open();
                    var command = new SqliteCommand(@"SELECT g.vehicle_file_nr, MIN(ma.make || ' ' || mo.model || ' ' || mi.info)
                        FROM graphics g JOIN vehicles v ON v.graphic_id = g.id JOIN makes ma ON ma.id = v.make_id
                        JOIN models mo ON mo.id = v.model_id JOIN model_info mi ON mi.id = v.model_info_id
                        GROUP BY g.vehicle_file_nr ORDER BY g.vehicle_file_nr", connection);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var mpf = Path.Combine(work, reader.GetString(0) + ".mpf");
                            MpfWriter.Write(mpf, reader.GetString(1));
                            entries.Add((Path.GetFileName(mpf), mpf));
                        }
                    }
                }

                File.Delete(outObb);
                using (var archive = ZipFile.Open(outObb, ZipArchiveMode.Create))
                {
                    foreach (var (name, file) in entries)
                    {
                        // A fixed entry time keeps a rebuilt package byte-identical.
                        var entry = archive.CreateEntry(name, CompressionLevel.Optimal);
                        entry.LastWriteTime = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);
                        using (var input = File.OpenRead(file))
                        using (var output = entry.Open())
                        {
                            input.CopyTo(output);
                        }
                    }
                }
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }
    }
}
