// A tool that writes rescue-sheet .mpf files with 020's own writer, for the demo and the
// replacement update server data.  Usage: DataGen mpf <out.mpf> <title>
//   DataGen sqlite <out.sqlite> <script.sql>...   (database from SQL text, e.g. vehicles.sql)
//   DataGen serverdata <stubs/Servers/data> [<folder of vehicles.sql and update.sql>]
//   DataGen demo <QUALARA.Mobile.App/src/Data/demo.obb> [<folder of vehicles.sql>]
using System;
using System.IO;

namespace DataGen
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "mpf")
            {
                MpfWriter.Write(args[1], args[2]);
                return 0;
            }

            if (args.Length >= 3 && args[0] == "sqlite")
            {
                SqlBuild.Build(args[1], args[2..]);
                return 0;
            }

            if ((args.Length == 2 || args.Length == 3) && args[0] == "serverdata")
            {
                ServerDataWriter.Write(args[1], args.Length == 3 ? args[2] : Path.Combine(AppContext.BaseDirectory, "sql"));
                return 0;
            }

            if ((args.Length == 2 || args.Length == 3) && args[0] == "demo")
            {
                DemoWriter.Write(args[1], args.Length == 3 ? args[2] : Path.Combine(AppContext.BaseDirectory, "sql"));
                return 0;
            }

            Console.Error.WriteLine("usage: DataGen mpf <out.mpf> <title> | sqlite <out.sqlite> <script.sql>... | serverdata <data dir> [<sql dir>] | demo <out.obb> [<sql dir>]");
            return 2;
        }
    }
}
