/*
 * Declares event logging, error reporting with an attached log file, and crash reporting.
 */
using System;
using JetBrains.Annotations;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    public interface IAppCenterAnalytics
    {
        void LogEvent([NotNull] string logEvent);
        void LogError(Exception ex, string pathLogFile);
        void LogCrash(Exception ex);
    }
}
