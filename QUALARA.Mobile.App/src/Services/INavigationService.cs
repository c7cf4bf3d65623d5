using Xamarin.Forms;
using System;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Services;

/// <summary>
/// Represent a services for controlling application navigation
/// </summary>
public interface INavigationService
{
    /// <summary>
    /// Gets the current page.
    /// </summary>
    Page? CurrentPage { get; }

    /// <summary>
    /// Gets the navigation.
    /// </summary>
    INavigation Navigation { get; }

    /// <summary>
    /// Occurs when all pages are closed.
    /// </summary>
    event EventHandler<NavigationEventArgs> AllPagesClosed;

    /// <summary>
    /// Occurs when page is closed.
    /// </summary>
    event EventHandler<NavigationEventArgs> PageClosed;

    /// <summary>
    /// Clear navigation stack except "root page"
    /// </summary>
    void ClearNavigationStack();

    /// <summary>
    /// Gets the page.
    /// </summary>
    /// <typeparam name="T"><see cref="Page"/></typeparam>
    T GetPage<T>() where T : ContentPage;

    /// <summary>
    /// Navigates to previous page.
    /// </summary>
    /// <returns><see cref="Task"/></returns>
    Task NavigateBack();

    /// <summary>
    /// Navigates to specified page.
    /// </summary>
    /// <typeparam name="Page"><see cref="ContentPage"/></typeparam>
    /// <param name="clearNavigationStack">if set to <c>true</c> clears the navigation stack.</param>
    /// <returns><see cref="Task"/></returns>
    Task NavigateTo<Page>(bool clearNavigationStack = false) where Page : ContentPage;

    /// <summary>
    /// Navigates to specified page.
    /// </summary>
    /// <param name="page">The page to navigate to.</param>
    /// <param name="clearNavigationStack">if set to <c>true</c> clears the navigation stack.</param>
    /// <returns><see cref="Task"/></returns>
    Task NavigateTo(Page page, bool clearNavigationStack = false);

    /// <summary>
    /// Navigates to top page.
    /// </summary>
    /// <param name="animated">if set to <c>true</c> the navigation is animated</param>
    /// <returns><see cref="Task"/></returns>
    Task NavigateBackToRoot(bool animated = true);

    /// <summary>
    /// Closes the modal.
    /// </summary>
    /// <returns><see cref="Task"/></returns>
    Task CloseModal();
}
