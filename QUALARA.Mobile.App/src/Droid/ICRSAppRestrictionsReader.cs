using Android.Content;
using QUALARA.Fennozo.Logging;
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace QUALARA.Mobile.App.Droid;

/// <summary>
/// Interface defints methods for reading app restriction from Android
/// </summary>
public interface ICRSAppRestrictionsReader
{
    /// <summary>
    /// Gets the QUALARA app restrictions from application configuration.
    /// </summary>
    /// <returns><see cref="QUALARAAppRestrictions"/></returns>
    QUALARAAppRestrictions GetQUALARAAppRestrictionsFromAppConfig();
}
