/*
 * Puts the given text, which may be null, on the system clipboard through Xamarin.Essentials.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Interfaces;
using JetBrains.Annotations;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.Essentials.Implementations
{
    public class ClipboardWrapper : IClipboardWrapper
    {
        public async Task SetTextAsync([CanBeNull] string text)
        {
            await Clipboard.SetTextAsync(text);
        }
    }
}
