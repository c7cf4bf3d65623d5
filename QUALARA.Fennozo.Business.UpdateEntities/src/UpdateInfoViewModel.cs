/*
 * Holds the total download size of an update as a long.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class UpdateInfoViewModel
    {
        public long TotalDownloadSize { get; set; }
    }
}
