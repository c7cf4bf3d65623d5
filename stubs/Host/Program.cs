// The phone's part, on the console: `dotnet run --project stubs/Host`. The device's storage is the folder
// QUALARA_DEVICE_DIR (default ./device). Commands, one a line on standard input:
//   tap <text>     tap the button, label, toolbar item or list row showing that text (or answer an open alert)
//   <n>            tap list row n
//   type <n> <text>  type text into field n (entry, picker item, switch on/off); in a prompt: type <text>
//   back           the back key          link <uri>   open an app link (fennozo.qualara://...)
//   home / open    send the app to the background / bring it back      show   print the screen again
//   quit
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main()
        {
            var dir = Environment.GetEnvironmentVariable("QUALARA_DEVICE_DIR");
            dir = Path.GetFullPath(string.IsNullOrWhiteSpace(dir) ? "device" : dir);
            Console.WriteLine($"[host] device folder {dir}");
            var phone = new Phone(Console.Out, dir);
            phone.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (Console.IsInputRedirected)
                    Console.WriteLine($"> {line}");
                if (!phone.Run(line))
                    return 0;
            }
            phone.Run("quit");
            return 0;
        }
    }
}
