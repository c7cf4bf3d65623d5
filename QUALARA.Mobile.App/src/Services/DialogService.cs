using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Models.DialogResult;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Services
{
    /// <summary>
    /// Action sheets over a list of items: each item is shown by its text, the choice comes back
    /// as the item.
    /// </summary>
    public class DialogService
    {
        /// <summary>An alert with only an OK button.</summary>
        public Task DisplayAlert(string title, string message)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, ResourceMobile.OK);
        }

        /// <summary>The chosen item, or the default when the sheet is cancelled.</summary>
        public async Task<T> DisplayActionSheet<T>(IList<T> options, string title)
        {
            var choice = await Application.Current.MainPage.DisplayActionSheet(title, ResourceMobile.CANCEL, null, options.Select(o => o?.ToString()).ToArray());
            return options.FirstOrDefault(o => o?.ToString() == choice);
        }

        /// <summary>
        /// Selected with the chosen item, Destructed when the destruction button is chosen,
        /// Dismissed when the sheet is cancelled.
        /// </summary>
        public async Task<IDialogResult> DisplayActionSheet<T>(IEnumerable<T> options, string title, string destruction)
        {
            var items = options.ToList();
            var choice = await Application.Current.MainPage.DisplayActionSheet(title, ResourceMobile.CANCEL, destruction, items.Select(o => o?.ToString()).ToArray());
            if (choice != null && choice == destruction)
                return new Destructed();
            var index = items.FindIndex(o => o?.ToString() == choice);
            return index >= 0 ? new Selected<T>(items[index]) : (IDialogResult)new Dismissed();
        }
    }
}
