/*
 * Configures NLog to write Info level and above from every logger to one Log.txt in the app's
 * internal files folder. It also hands out IQualaraLogger wrappers named after the calling source
 * file. The constructor replaces LogManager.Configuration for the whole process, so each new
 * NLogManager resets logging globally. GetLogFiles lists log files from that same folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using QUALARA.Mobile.App.Interfaces;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Droid
{
    public class NLogManager : IQualaraLogManager
    {
        public string LogFilePath { get; }

        public NLogManager()
        {
            var config = new LoggingConfiguration();

            var internalCurFolderPath = LocalStorage.GetLocalFolder();
            LogFilePath = Path.Combine(internalCurFolderPath, "Log.txt");

            var fileTarget = new FileTarget
            {
                FileName = LogFilePath,
                ArchiveAboveSize = 524288, // 0.5 MB
                ArchiveNumbering = ArchiveNumberingMode.DateAndSequence,
                MaxArchiveFiles = 4
            };

            config.AddTarget("file", fileTarget);

            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, fileTarget));

            LogManager.Configuration = config;
        }

        /// <summary>
        /// CallerFilePath supplies the compile-time path of the calling source file. Everything up
        /// to the last forward slash is dropped, e.g. "/src/Views/Main.cs" becomes "Main.cs". A
        /// backslash-only path keeps its full text unless it contains the fixed prefix below, which
        /// is cut off.
        /// </summary>
        public IQualaraLogger GetLog([CallerFilePath] string callerFilePath = "")
        {
            var className = callerFilePath;

            if (className.Contains("/"))
            {
                className = className.Substring(className.LastIndexOf("/", System.StringComparison.Ordinal) + 1);
            }

            if (className.Contains("vs2017\\Projects\\QUALARA\\QUALARA\\QUALARA\\"))
            {
                var position = className.IndexOf("vs2017\\Projects\\QUALARA\\QUALARA\\QUALARA\\") + "vs2017\\Projects\\QUALARA\\QUALARA\\QUALARA\\".Length;
                className = className.Substring(position);
            }

            var log = LogManager.GetLogger(className);

            return new NLogLogger(log);
        }

        public IEnumerable<string> GetLogFiles()
        {
            var localStorage = DependencyService.Get<ILocalStorage>(DependencyFetchTarget.GlobalInstance);

            var path = localStorage.GetCurrentLocalFolderPath();

            // Picks Log.txt and any other .txt file whose name starts with "log" in any case.
            var logFiles = Directory.GetFiles(path, "*.txt").Where(file => Path.GetFileName(file).ToLower().StartsWith("log"));
            return logFiles;
        }
    }
}
