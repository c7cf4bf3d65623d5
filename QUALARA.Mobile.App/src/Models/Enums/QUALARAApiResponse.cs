namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Error codes the subscription and configuration services answer with, as QUALARAFunctions reads them.
    /// </summary>
    public enum QUALARAApiResponse
    {
        NO_ONLINE_ACTIVATION_ALLOWED = 1,
        INSTALLATION_ID_CHANGED,
        INSTALLATION_ID_NOT_REGISTERED,
        SITE_CLIENT_ALREADY_REGISTERED,
        LIC_CODE_NOT_FOUND,
        MAX_SITE_CLIENTS_REACHED,
        CONFIG_SERVER_MAX_INSTANCES_REACHED,
        EXTRANET_MAX_INSTANCES_REACHED,
        SITE_CLIENT_NOT_REGISTERED,
        SITE_CLIENT_ID_NOT_FOUND,
        SITE_CLIENT_ID_NOT_KNOWN,
        CONFIG_SERVER_QUALARA_CLIENT_TOO_OLD,
        EXTRANET_QUALARA_CLIENT_TOO_OLD,
        SITE_CLIENT_NOT_FOUND
    }
}
