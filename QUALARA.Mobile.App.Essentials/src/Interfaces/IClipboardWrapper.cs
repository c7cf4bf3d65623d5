/*
 * Declares placing text, which may be null, on the clipboard.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    public interface IClipboardWrapper
    {
        Task SetTextAsync([CanBeNull] string text);
    }
}
