/*
 * Adapts a TinyIoC container to ILocator by forwarding every call to the container given to the
 * constructor. Types registered through Register or RegisterSingleton are the ones GetInstance and
 * Resolve later return.
 */
using QUALARA.Mobile.Dependency.Interfaces;
using Nancy.TinyIoc;

namespace QUALARA.Mobile.Dependency
{
    /// <summary>
    /// Wraps the container built by Bootstrap.
    /// </summary>
    public class Locator : ILocator
    {
        private readonly TinyIoCContainer _container;

        public Locator(TinyIoCContainer container)
        {
            _container = container;
        }

        public void Register<TInterface, TImplementation>()
            where TInterface : class
            where TImplementation : class, TInterface => _container.Register<TInterface, TImplementation>();

        public void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class => _container.Register(instance);

        public T GetInstance<T>() where T : class => _container.Resolve<T>();

        /// <summary>
        /// Makes the same container call as GetInstance, so the two return the same result for a
        /// given type.
        /// </summary>
        public T Resolve<T>() where T : class => _container.Resolve<T>();
    }
}
