/*
 * Product fields of a subscription; ProductID stays null when it is absent from the reply.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class ProductInfo
	{
		public string ArticleNr { get; set; }
		public uint? ProductID { get; set; }
		public string ProductName { get; set; }
		public string ProductShortName { get; set; }
	}
}
