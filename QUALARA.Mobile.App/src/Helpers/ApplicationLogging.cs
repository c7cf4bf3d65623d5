/*
 * Supplies the log file location and the NLog configuration that writes to it. It also keeps
 * obsolete static logging entry points that forward to the ILogger extension methods. The static
 * Logger property must be assigned before LogException or LogErrorCode is called, because both
 * dereference it.
 */
using System;
using System.IO;
using QUALARA.Mobile.App.Extensions;
using Microsoft.Extensions.Logging;
using NLog.Config;
using LogLevel = NLog.LogLevel;

namespace QUALARA.Mobile.App.Helpers
{
    public static class ApplicationLogging
    {
        /// <summary>
        /// The path is computed on each access from the MAUI app data folder. AppCenterAnalytics
        /// reads this same path to attach the log.
        /// </summary>
        public static string LogFilePath => Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "Log.txt");

        [Obsolete("Use an injected logger instead")]
        public static ILogger Logger { get; set; }

        [Obsolete("Use the extension method LogException(Exception ex) on ILogger instead")]
        public static void LogException(Exception ex, int? errorCode = null)
        {
            Logger.LogException(ex, errorCode);
        }

        [Obsolete("Use the extension method LogErrorCode(string method, int error) on ILogger instead")]
        public static void LogErrorCode(string method, int error)
        {
            Logger.LogErrorCode(method, error);
        }

        public static LoggingConfiguration GetNLogConfiguration()
        {
            LoggingConfiguration config = new LoggingConfiguration();

            // 512 * 1024 is 524288 bytes. Past that size the file is archived with
            // date-and-sequence numbering, and at most four archives are kept next to the live
            // file.
            var fileTarget = new NLog.Targets.FileTarget
            {
                FileName = LogFilePath,
                ArchiveAboveSize = 512 * 1024, // 512 KB
                // Roll to a new file when the file grows over a certain threshold 
                ArchiveNumbering = NLog.Targets.ArchiveNumberingMode.DateAndSequence,
                // Ensure there are at most 4 logs archived.
                // If this limit is reached, the oldest one will be deleted
                MaxArchiveFiles = 4,
            };
            config.AddTarget("file", fileTarget);

            // The wildcard rule sends Info-level and higher entries from every logger to the file,
            // so Debug and Trace entries are dropped.
            NLog.Config.LoggingRule rule2 = new LoggingRule("*", LogLevel.Info, fileTarget);
            config.LoggingRules.Add(rule2);

            return config;
        }
    }
}
