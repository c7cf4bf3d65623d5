namespace QUALARA.Mobile.App.DataAccess.Interfaces;

/// <summary>
/// Represent a remote QUALARA Data Access
/// </summary>
/// <seealso cref="ICRSDataAccess" />
public interface IRemoteQUALARADataAccess : ICRSDataAccess
{
    /// <summary>
    /// Initializes the specified base address.
    /// </summary>
    /// <param name="baseAddress">base address to the remote dataBase</param>
    void Initialise(string baseAddress, bool resetPool = true);
}
