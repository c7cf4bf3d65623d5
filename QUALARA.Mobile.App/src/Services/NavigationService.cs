/*
 * Wraps the navigation of the application's main page for view models: it pushes pages resolved
 * from dependency injection, pops them and trims the stack back to MainPage. Every member reaches
 * the navigation through Application.Current.MainPage, and the PageClosed and AllPagesClosed
 * events forward subscriptions to the main page cast to NavigationPage. So a main page must be
 * set, and for the events it must be a NavigationPage, or these calls throw.
 */
using QUALARA.Mobile.App.Views;
using Microsoft.Maui.Controls;
using System;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;

namespace QUALARA.Mobile.App.Services;

public class NavigationService : INavigationService
{
    private IServiceProvider _services;

    public NavigationService(IServiceProvider serviceProvider)
    {
        _services = serviceProvider;
    }

    /// <summary>
    /// Null while no main page is set; the members below dereference it without a check.
    /// </summary>
    public INavigation? Navigation => Application.Current.MainPage?.Navigation;

    /// <summary>
    /// The last entry of the navigation stack is the page currently on top.
    /// </summary>
    public Page CurrentPage => Navigation.NavigationStack.Last();

    public event EventHandler<NavigationEventArgs> PageClosed
    {
        add => (Application.Current.MainPage as NavigationPage).Popped += value;
        remove => (Application.Current.MainPage as NavigationPage).Popped -= value;
    }

    public event EventHandler<NavigationEventArgs> AllPagesClosed
    {
        add => (Application.Current.MainPage as NavigationPage).PoppedToRoot += value;
        remove => (Application.Current.MainPage as NavigationPage).PoppedToRoot -= value;
    }

    public void ClearNavigationStack()
    {
        // Iterates over a copy, because RemovePage changes the live stack and would break the
        // enumeration. Pages of type MainPage stay, so the stack shrinks down to them.
        foreach (Page page in Navigation.NavigationStack.ToList())
        {
            if (page is MainPage == false)
            {
                Navigation.RemovePage(page);
            }
        }
    }

    public Task NavigateTo<TPage>(bool clearNavigationStack = false) where TPage : ContentPage
    {
        // The page comes from the service provider, so each TPage must be registered there or
        // GetRequiredService throws.
        var page = GetPage<TPage>();

        return NavigateTo(page, clearNavigationStack);
    }

    public Task NavigateTo(Page page, bool clearNavigationStack = false)
    {
        if (clearNavigationStack)
        {
            ClearNavigationStack();
        }
        
        return Navigation.PushAsync(page); 
    }

    public async Task NavigateBack()
    {
        // With only one page on the stack this does nothing, so the root page is never popped.
        if (Navigation.NavigationStack.Count > 1)
        {
            await Navigation.PopAsync();
        }
    }

    public TPage GetPage<TPage>() where TPage : ContentPage
    {
        return _services.GetRequiredService<TPage>();
    }

    public Task NavigateBackToRoot(bool animated = true)
    {
        return Navigation.PopToRootAsync(animated);
    }

    public Task CloseModal()
    {
        // Pops from the modal stack, which is separate from the NavigationStack used by the other
        // members.
        return Navigation.PopModalAsync();
    }
}
