using QUALARA.Mobile.App.Data.Enums;

namespace QUALARA.Mobile.App.Data.Interfaces
{
    public interface ICRSDataAccessFactory
    {
        /// <summary>
        /// Each QUALARADataAccessType value maps to one data source implementation.
        /// </summary>
        ICRSDataAccess Create(QUALARADataAccessType type);
    }
}
