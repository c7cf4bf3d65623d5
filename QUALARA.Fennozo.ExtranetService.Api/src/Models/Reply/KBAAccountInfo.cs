/*
 * Plain reply data; KBAPasswordDate stays null when its element is absent.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class KBAAccountInfo
	{
		public string KBAUserName { get; set; }
		public string KBAPassword { get; set; }
		public DateTime? KBAPasswordDate { get; set; }
		public string KBAName { get; set; }
	}
}
