using System;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Interfaces
{
	/// <summary>
	/// File mover interface. This allows for moving folders around, modified from xamarin-forms-folder-move-sample.
	/// See https://github.com/xamarin/xamarin-forms-folder-move-sample
	/// </summary>
	public interface IFileMover
	{
		/// <summary>
		/// Move a folder asynchronously and recursively
		/// </summary>
		/// <returns>The async.</returns>
		/// <param name="source">Source folder</param>
		/// <param name="destination">Destination folder</param>
		Task<bool> MoveFileAsync(string source, string destination);
		
		/// <summary>
		/// Occurs when folder move progress changed.
		/// </summary>
		event EventHandler MoveProgressChanged;
   }
}
