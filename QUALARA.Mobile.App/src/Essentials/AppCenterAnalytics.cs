/*
 * Reports exceptions to App Center Crashes with the app's log file attached, and forwards named
 * events to App Center Analytics. LogError gathers its data in a fixed order before calling
 * TrackError. First it builds an attachment: the log file at ApplicationLogging.LogFilePath, or a
 * short text note when that file is absent or cannot be read. Then it fills a property map with
 * the exception and its innermost cause, and finally adds the license code from the subscription
 * service. A failure in a gathering step is written into the report, so the report is still sent.
 */
using QUALARA.Mobile.App.Helpers;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUALARA.Mobile.App.Essentials
{
    public static class AppCenterAnalytics
    {

        /// <summary>
        /// Sends the error to the AppCenter. The log-file will be appended.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorCode"></param>
        public static void LogError(Exception ex, int? errorCode = null)
        {
            ErrorAttachmentLog[] attachment;

            // First get the log and add it to the crash!
            string filename = ApplicationLogging.LogFilePath;
            try
            {
                // The whole log file is read into memory as one attachment. Its size stays near
                // the 512 KB archive threshold that ApplicationLogging sets on the file target.
                if (File.Exists(filename))
                {
                    attachment = new[]
                    { ErrorAttachmentLog.AttachmentWithBinary(
                        File.ReadAllBytes(filename),
                        Path.GetFileName(filename),
                        "text/plain")};
                }
                else
                {
                    attachment = new[]
                    { ErrorAttachmentLog.AttachmentWithBinary(
                        System.Text.Encoding.UTF8.GetBytes("No log file on path " + filename + " available"),
                        "No logfile available.txt",
                        "text/plain")};
                }
            }
            catch
            {
                // Any exception while checking or reading the file falls back to a placeholder
                // note, so the crash report always carries an attachment.
                attachment = new[]
                    { ErrorAttachmentLog.AttachmentWithBinary(
                        System.Text.Encoding.UTF8.GetBytes("reading the log an path '" + filename + "' throw. No log file available on the moment"),
                        "No logfile available.txt",
                        "text/plain")};
            }

            // Add properties to get more context
            var properties = new Dictionary<string, string>
            {
                { "Error", ex.Message },
                { "StackTrace", ex.StackTrace },
            };
            // GetBaseException follows InnerException down to the innermost exception. For an
            // exception without an inner one it returns the exception itself, so BaseError then
            // equals Error.
            var baseException = ex.GetBaseException();
            properties.Add("BaseError", baseException.Message);
            properties.Add("BaseStackTrace", baseException.StackTrace);

            if (errorCode.HasValue)
            {
                properties["ErrorCode"] = $"{errorCode}";
            }

            try
            {
                // Resolving the service or reading this chain can throw. The null-conditional
                // steps cover only a missing activation or missing subscription info.
                var licenseCode = ServiceHelper.GetService<Services.ISubscriptionService>().QualaraActivation?.SubscriptionInfo?.LicenseCode;
                if (licenseCode != null)
                {
                    properties["LicenseCode"] = licenseCode;
                }
            }
            catch (Exception licenseEx)
            {
                // The failure goes into the same property map instead of being rethrown, so the
                // original error is still sent below.
                properties["AttachLicenseCodeError"] = licenseEx.Message;
                properties["AttachLicenseCodeStackTrace"] = licenseEx.StackTrace;

                var exc = licenseEx.GetBaseException();

                properties["AttachLicenseCodeBaseError"] = exc.Message;
                properties["AttachLicenseCodeBaseStackTrace"] = exc.StackTrace;
            }


            // Send to AppCenter
            Crashes.TrackError(ex, properties, attachment);
        }

        /// <summary>
        /// Sends an event to the AppCenter-AppAnalytics.
        /// </summary>
        /// <param name="logEvent"></param>
        /// <param name="properties"></param>
        public static void LogEvent(string logEvent, IDictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(logEvent, properties);
        }

    }
}
