/*
 * Resolves a service from the current MAUI app's container and throws when the service is not
 * registered.
 */
using Microsoft.Extensions.DependencyInjection;

namespace QUALARA.Mobile.App.Helpers
{
    public static class ServiceHelper
    {
        public static TService GetService<TService>() where TService : notnull
            => Microsoft.Maui.IPlatformApplication.Current.Services.GetRequiredService<TService>();
    }
}
