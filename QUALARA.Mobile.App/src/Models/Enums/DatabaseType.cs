namespace QUALARA.Mobile.App.Models.Enums;

/// <summary>
/// Demo or full database
/// </summary>
public enum DatabaseType
{
    /// <summary>The Demo DB</summary>
    Demo = 0,

    /// <summary>The full DB</summary>
    Full = 1,
}
