/*
 * Wraps setting clipboard text behind an interface that callers await.
 */
namespace QUALARA.Mobile.App.Essentials;

public interface IClipboardWrapper
{
    Task SetTextAsync(string text);
}
