/*
 * Holds a numeric string id paired with its text, one per row.
 */
namespace QUALARA.Mobile.App.Data.Local;
public class trans_text
{
	public long str_id { get; set; }
	public string text { get; set; }
}
