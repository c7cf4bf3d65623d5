/*
 * Creates an AndroidUpdateFacade from the values collected by the generic builder base.
 */
using QUALARA.Fennozo.Facade;

namespace QUALARA.Mobile.App.Droid
{
    public class AndroidUpdateFacadeBuilder : UpdateFacadeBuilder<AndroidUpdateFacade, AndroidUpdateFacadeBuilder>
    {
        /// <summary>
        /// Reads the builder's properties at the moment it is called, so they must be set first.
        /// Each call makes a new facade, and its notification ids restart at 0.
        /// </summary>
        public override AndroidUpdateFacade Build()
        {
            return new AndroidUpdateFacade(
                databaseFolderLocation: DatabaseLocation,
                dataFolderLocation: DataFolder,                
                tempFolderLocation: TempFolder,
                updateServerAddress: ServerInfo.Address,
                port: ServerInfo.Port,
                userName: ServerInfo.Username,
                password: ServerInfo.Password,
                bypassProxy: ServerInfo.BypassSystemProxy,
                serverConfigPath: ServerInfo.ServerConfigPath,
                scheduledUpdateStartTime: ScheduledUpdateStartTime,
                scheduledUpdateEndTime: ScheduledUpdateEndTime,
                isUpdateRunning: IsUpdateRunning);
        }
    }
}
