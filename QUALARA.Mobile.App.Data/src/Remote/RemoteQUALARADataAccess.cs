using QUALARA.Mobile.App.Data.Interfaces;

namespace QUALARA.Mobile.App.Data.Remote
{
    /// <summary>
    /// Remote data source; it adds no members of its own beyond the interface.
    /// </summary>
    public partial class RemoteQUALARADataAccess : IRemoteQUALARADataAccess
    {
    }
}
