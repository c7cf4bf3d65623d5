/*
 * Sends an exception both to the injected ILogger and to App Center together with an optional
 * error code. LogErrorCode writes only to the ILogger.
 */
using QUALARA.Mobile.App.Essentials;
using Microsoft.Extensions.Logging;
using System;

namespace QUALARA.Mobile.App.Extensions;

public static class LoggerExtensions
{
    public static void LogException(this ILogger logger, Exception ex, int? errorCode = null)
    {
        if (ex == null)
        {
            return;
        }

        logger.LogError(ex, ex.Message);

        // Only the direct inner exception gets its own log entry; deeper inner exceptions are not
        // walked.
        if (ex.InnerException != null)
        {
            logger.LogError(ex.InnerException, ex.InnerException.Message);
        }

        AppCenterAnalytics.LogError(ex, errorCode);
    }

    public static void LogErrorCode(this ILogger logger, string method, int error)
    {
        logger.LogError("The app method {0} generated an error: {1}", method, error);
    }
}
