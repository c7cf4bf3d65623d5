/*
 * Registers a page type as transient, so each resolve builds a new page with its constructor
 * arguments taken from the container. It also ties disposal of that page's binding context to the
 * close events of the navigation service. Each page gets its own pair of handlers, which capture
 * that page.
 */
using System;
using QUALARA.Mobile.App.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace QUALARA.Mobile.App.Extensions;

public static class ServiceCollectionExtensions
{
    public static void AddTransientPage<T>(this IServiceCollection serviceCollection)
        where T : ContentPage
    {
        serviceCollection.AddTransient(serviceProvider =>
        {
            var page = ActivatorUtilities.CreateInstance<T>(serviceProvider);
            var navigationService = serviceProvider.GetService<INavigationService>();

            // When the page gets closed elsewhere than within the NavigationService it's not possible to dispose the Binding Context (BasepageModel)
            // This EventHandler will dispose the BasepageModel even in weird cases
            void OnPageClosed(object sender, NavigationEventArgs eventArgs)
            {
                // PageClosed fires for every page, so comparing with the captured page limits the
                // handler to this instance. After disposing, both handlers are removed, so this
                // page model is not disposed a second time.
                if (eventArgs.Page == page)
                {
                    if (page.BindingContext is IDisposable disposablePageModel)
                    {
                        disposablePageModel.Dispose();
                    }

                    navigationService.PageClosed -= OnPageClosed;
                    navigationService.AllPagesClosed -= OnAllPagesClosed;
                }
            }

            // When all pages close, the model is disposed, but only this handler is detached here;
            // OnPageClosed stays subscribed.
            void OnAllPagesClosed(object sender, NavigationEventArgs eventArgs)
            {
                if (page.BindingContext is IDisposable disposablePageModel)
                {
                    disposablePageModel.Dispose();
                }

                navigationService.AllPagesClosed -= OnAllPagesClosed;
            }

            navigationService.PageClosed += OnPageClosed;
            navigationService.AllPagesClosed += OnAllPagesClosed;

            return page;
        });
    }
}
