using QUALARA.Mobile.App.DataAccess.Enums;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using QUALARA.Mobile.App.Data.Local;
using QUALARA.Mobile.App.DataAccess.Remote;

namespace QUALARA.Mobile.App.DataAccess
{
    /// <summary>
    /// Class <c>QUALARADataAccessFactory</c> 
    /// This Factory creates an <c>ICRSDataAccess</c> object 
    /// based on the type of QUALARADataAccess that will be needed by the app.
    /// </summary>
    public class QUALARADataAccessFactory : ICRSDataAccessFactory
    {
        public ICRSDataAccess Create(QUALARADataAccessType type)
        {
            // Any value other than REMOTE_DATABASE, including one added to the enum later, falls
            // through to the local data access.
            return (type == QUALARADataAccessType.REMOTE_DATABASE) 
                ? new RemoteQUALARADataAccess()
                : new LocalQUALARADataAccess();
        }
    }
}
