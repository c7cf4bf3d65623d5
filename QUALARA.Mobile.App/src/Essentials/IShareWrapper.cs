/*
 * Passes a title, a message and text to a share request that callers await.
 */
namespace QUALARA.Mobile.App.Essentials;

public interface IShareWrapper
{
    Task ShareRequestAsync(string title, string message, string text);
}
