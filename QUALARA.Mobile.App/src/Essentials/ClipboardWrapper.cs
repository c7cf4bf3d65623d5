/*
 * Implements IClipboardWrapper by awaiting MAUI's Clipboard.SetTextAsync with the given text.
 */
using Microsoft.Maui.ApplicationModel.DataTransfer;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Essentials
{
    public class ClipboardWrapper : IClipboardWrapper
    {
        public async Task SetTextAsync(string text)
        {
            await Clipboard.SetTextAsync(text);
        }
    }
}
