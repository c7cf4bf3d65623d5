/*
 * An IDialogResult with no data; only its type conveys the outcome.
 */
namespace QUALARA.Mobile.App.Models.DialogResult
{
	public class Destructed : IDialogResult
	{
	}
}
