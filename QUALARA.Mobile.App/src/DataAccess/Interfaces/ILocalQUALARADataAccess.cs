using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.DataAccess.Interfaces;

/// <summary>
/// Represent a local QUALARA Data Access
/// </summary>
/// <seealso cref="ICRSDataAccess" />
public interface ILocalQUALARADataAccess : ICRSDataAccess
{
    /// <summary>
    /// Gets the att text.
    /// </summary>
    /// <param name="locale">locale</param>
    /// <returns><see cref="Dictionary{Int64, String}"/></returns>
    Dictionary<long, string> GetAttText(QUALARALocale locale);

    /// <summary>
    /// Gets the standard text.
    /// </summary>
    /// <param name="locale">locale</param>
    /// <returns><see cref="Dictionary{Int64, String}"/></returns>
    Dictionary<long, string> GetStdText(QUALARALocale locale);

    /// <summary>
    /// Initialises the specified database connection.
    /// </summary>
    /// <param name="dbConnection">The database connection.</param>
    /// <param name="languageAbbreviation">initialise the database with the given language - if no language is provided the standard language is used</param>
    /// <param name="resetPool">if set to <c>true</c> reset the internal connection pooling of the database and force the system to reopen a new connection</param>
    void Initialise(string dbConnection, string languageAbbreviation = "", bool resetPool = false);
}
