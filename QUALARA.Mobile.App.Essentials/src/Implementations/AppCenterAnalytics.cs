/*
 * Forwards crashes, errors and named events to App Center's Crashes and Analytics services.
 * LogError does the most work: it attaches the log file found at the given path, or a short text
 * note when that file is missing or cannot be read. It also adds the message and stack trace of
 * the exception and of its innermost cause as report properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QUALARA.Mobile.App.Essentials.Interfaces;
using JetBrains.Annotations;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace QUALARA.Mobile.App.Essentials.Implementations
{
    public class AppCenterAnalytics : IAppCenterAnalytics
    {
        public void LogCrash(Exception ex)
        {
            Crashes.TrackError(ex);
        }

        public void LogError(Exception ex, [NotNull] string pathLogFile)
        {
            ErrorAttachmentLog[] attachments;
            try
            {
                // When the path does not exist, a generated note naming the path is attached
                // instead, so each of the three branches produces exactly one attachment.
                attachments = File.Exists(pathLogFile)
                    ? new[]
                    {
                        ErrorAttachmentLog.AttachmentWithBinary(File.ReadAllBytes(pathLogFile), Path.GetFileName(pathLogFile),
                            "text/plain")
                    }
                    : new[]
                    {
                        ErrorAttachmentLog.AttachmentWithBinary(Encoding.UTF8.GetBytes($"No log file on path {pathLogFile} available"), "No logfile avialable.txt", "text/plain")
                    };
            }
            catch
            {
                // Any exception from checking or reading the file is swallowed here, so the error
                // is still reported with a note in place of the log.
                attachments = new[]
                {
                    ErrorAttachmentLog.AttachmentWithBinary(Encoding.UTF8.GetBytes($"reading the log an path '{pathLogFile}' throw. No log file available on the moment"), "No logfile avialable.txt", "text/plain")
                };
            }

            // GetBaseException returns ex itself when there is no inner exception, so the Base
            // entries then repeat the Error and StackTrace values.
            var baseex = ex.GetBaseException();
            var properties = new Dictionary<string, string>
            {
                { "Error", ex.Message },
                { "StackTrace", ex.StackTrace },
                {"BaseError", baseex.Message},
                {"BaseStackTrace", baseex.StackTrace}
            };

            Crashes.TrackError(ex, properties, attachments);
        }

        public void LogEvent(string logEvent)
        {
            Analytics.TrackEvent(logEvent);
        }
    }
}
