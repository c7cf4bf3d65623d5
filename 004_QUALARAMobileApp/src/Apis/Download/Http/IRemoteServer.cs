namespace QUALARA.Mobile.App.Apis.Download.Http
{
    internal interface IRemoteServer
    {
        string Address { get; }
        uint? Port { get; }
        IUserAuthentication Authentication { get; }
    }
}
