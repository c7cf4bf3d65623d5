namespace QUALARA.Mobile.App.Apis.Download.Http
{
    internal interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
