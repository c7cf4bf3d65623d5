/*
 * Chooses the data access implementation: REMOTE_DATABASE yields a new RemoteQUALARADataAccess,
 * and any other QUALARADataAccessType value yields a new LocalQUALARADataAccess. Each call creates
 * a fresh instance.
 */
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Data.Local;
using QUALARA.Mobile.App.Data.Remote;

namespace QUALARA.Mobile.App.Data
{
    public class QUALARADataAccessFactory : ICRSDataAccessFactory
    {
        public ICRSDataAccess Create(QUALARADataAccessType type)
        {
            return type == QUALARADataAccessType.REMOTE_DATABASE ? (ICRSDataAccess)new RemoteQUALARADataAccess() : new LocalQUALARADataAccess();
        }
    }
}
