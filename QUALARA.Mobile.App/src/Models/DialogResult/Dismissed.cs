/*
 * An IDialogResult with no data, told apart from others by its type.
 */
namespace QUALARA.Mobile.App.Models.DialogResult
{
	public class Dismissed : IDialogResult
	{
	}
}
