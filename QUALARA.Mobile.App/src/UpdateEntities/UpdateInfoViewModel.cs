/*
 * Carries the total download size of one update.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class UpdateInfoViewModel
{
    public long TotalDownloadSize { get; set; }
}
