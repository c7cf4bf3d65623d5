/*
 * An IDialogResult carrying the chosen item, set at construction and read-only.
 */
namespace QUALARA.Mobile.App.Models.DialogResult
{
	public class Selected<T> : IDialogResult
	{

		public T Item { get; }

		public Selected(T item)
		{
			Item = item;
		}
	}
}
