namespace QUALARA.Mobile.App.Apis.Download.Models
{
    public interface IAppUpdateCheckResult : IUpdateCheckResult
    {
        string AppUpdateVersion { get; set; }
        string DownloadInfoUrl { get; set; }
    }
}
