// Part of DataGen: builds a .sqlite database from SQL text files (vehicles.sql, update.sql).
using System.IO;
using Microsoft.Data.Sqlite;

namespace DataGen
{
    public static class SqlBuild
    {
        /// <summary>Creates <paramref name="outFile"/> anew and runs each script in it, in order.</summary>
        public static void Build(string outFile, params string[] sqlFiles)
        {
            if (File.Exists(outFile))
            {
                File.Delete(outFile);
            }
            using (var connection = new SqliteConnection($"Data Source={outFile};Pooling=False"))
            {
                connection.Open();
                foreach (var sqlFile in sqlFiles)
                {
                    using (var command = new SqliteCommand(File.ReadAllText(sqlFile), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                using (var vacuum = new SqliteCommand("VACUUM", connection))
                {
                    vacuum.ExecuteNonQuery();
                }
            }
        }
    }
}
