using Xamarin.Forms;
namespace QUALARA.Mobile.App.Models;

/// <summary>
/// QUALARA document viewer service
/// </summary>
public interface IDocumentViewerService
{
    /// <summary>
    /// Gets the document page.
    /// </summary>
    /// <param name="title">The title of the document.</param>
    /// <param name="pathToFile">The path to file.</param>
    /// <param name="fileSize">Size of the file.</param>
    /// <returns>documents loaded into Webview for the given title</returns>
    ContentPage GetDocumentPage(string title, string pathToFile, long fileSize = 0);
}
