/*
 * Contract for registering services and looking them up: it maps interfaces to implementations,
 * registers ready-made singletons, and offers two lookups, GetInstance and Resolve, both
 * restricted to class types.
 */
namespace QUALARA.Mobile.Dependency.Interfaces
{
    /// <summary>
    /// Service locator over the app's IoC container.
    /// </summary>
    public interface ILocator
    {
        /// <summary>
        /// The constraints require the implementation to be a class assignable to the interface, so
        /// a mismatched pair fails at compile time.
        /// </summary>
        void Register<TInterface, TImplementation>()
            where TInterface : class
            where TImplementation : class, TInterface;

        void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class;

        T GetInstance<T>() where T : class;

        T Resolve<T>() where T : class;
    }
}
