/*
 * Subscription status: a nullable numeric ID and its description text.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class StatusInfo
	{
		public uint? StatusID { get; set; }
		public string StatusDescription { get; set; }
	}
}
