/*
 * Declares a share request with a title, a message and text; ShareWrapper sends the message as the
 * Uri.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace QUALARA.Mobile.App.Essentials.Interfaces
{
    /// <summary>
    /// https://docs.microsoft.com/de-de/xamarin/essentials/share?tabs=android
    /// </summary>
    public interface IShareWrapper
    {
        Task ShareRequestAsync([NotNull] string title, string message, string text);
    }
}
