using QUALARA.Mobile.App.DataAccess.Enums;

namespace QUALARA.Mobile.App.DataAccess.Interfaces;

/// <summary>
/// Define a contract for our data access factory
/// </summary>
public interface ICRSDataAccessFactory
{
    /// <summary>
    /// Creates the specified type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns><see cref="ICRSDataAccess"/></returns>
    ICRSDataAccess Create(QUALARADataAccessType type);
}
