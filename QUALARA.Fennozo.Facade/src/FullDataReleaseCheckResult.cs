/*
 * Result of a full data release check; both version strings default to empty, not null.
 */
namespace QUALARA.Fennozo.Facade
{
	public class FullDataReleaseCheckResult
	{
		public bool IsNewFullDataReleaseAvailable { get; set; }
		public string FullDataReleaseVersion { get; set; } = string.Empty;
		public string FullDataDatabaseVersion { get; set; } = string.Empty;
	}
}
