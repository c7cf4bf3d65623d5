/*
 * Builds a dependency container that maps five app service interfaces to concrete implementations,
 * and hands it to callers wrapped in a locator.
 */
using QUALARA.Mobile.App.Essentials.Implementations;
using QUALARA.Mobile.App.Essentials.Interfaces;
using Nancy.TinyIoc;

namespace QUALARA.Mobile.Dependency
{
    public static class Bootstrap
    {
        internal static TinyIoCContainer GetIoCContainer()
        {
            TinyIoCContainer container = new TinyIoCContainer();

            container.Register<IPermissionWrapper, PermissionsWrapper>();
            container.Register<IClipboardWrapper, ClipboardWrapper>();
            container.Register<IShareWrapper, ShareWrapper>();
            container.Register<IAppCenterAnalytics, AppCenterAnalytics>();
            container.Register<IAppConfiguration, AppConfiguration>();

            return container;
        }

        /// <summary>
        /// Each call builds a new container, so locators from separate calls do not share
        /// registrations.
        /// </summary>
        public static Interfaces.ILocator GetLocator() => new Locator(GetIoCContainer());
    }
}
