namespace QUALARA.Mobile.App.Models.DialogResult
{
	/// <summary>
	/// Result of a dialog: Selected, Dismissed or Destructed.
	/// </summary>
	public interface IDialogResult
	{
	}
}
