namespace QUALARA.Mobile.App.Apis.Download.Models
{
    public interface IUpdateCheckResult
    {
        bool UpdateAvailable { get; set; }
    }
}
