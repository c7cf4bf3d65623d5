/*
 * Mutable flag telling whether a background download task is running.
 */
namespace QUALARA.Fennozo.Facade
{
	public class DownloadBackgroundTaskStatus
	{
		public bool InProgress { get; set; }
	}
}
