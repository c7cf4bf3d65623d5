// Stand-in for Nancy.TinyIoc.TinyIoCContainer: registrations of an implementation type (a new instance per
// Resolve, built through its constructor with the most parameters the container can fill) or of an instance
// (a singleton).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nancy.TinyIoc
{
    /// <summary>
    /// Resolves registered types or any concrete class through its constructor with the most
    /// parameters it can fill. A type registration here builds a new instance on every Resolve,
    /// unlike TinyIoC, where such a registration is a singleton by default.
    /// </summary>
    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type) : base("Unable to resolve type: " + type.FullName)
        {
        }
    }

    public sealed class TinyIoCContainer
    {
        private readonly Dictionary<Type, Func<object>> registrations = new Dictionary<Type, Func<object>>();

        public void Register<RegisterType, RegisterImplementation>()
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            registrations[typeof(RegisterType)] = () => Construct(typeof(RegisterImplementation));
        }

        public void Register<RegisterType>(RegisterType instance) where RegisterType : class
        {
            registrations[typeof(RegisterType)] = () => instance;
        }

        public ResolveType Resolve<ResolveType>() where ResolveType : class => (ResolveType)Resolve(typeof(ResolveType));

        private object Resolve(Type type)
        {
            if (registrations.TryGetValue(type, out var factory))
                return factory();
            if (type.IsClass && !type.IsAbstract && type != typeof(string))
                return Construct(type);
            throw new TinyIoCResolutionException(type);
        }

        private bool CanResolve(Type type) =>
            registrations.ContainsKey(type) ||
            (type.IsClass && !type.IsAbstract && type != typeof(string) && type.GetConstructors().Any(c => c.GetParameters().All(p => p.ParameterType != type && CanResolve(p.ParameterType))));

        private object Construct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)));
            if (constructor == null)
                throw new TinyIoCResolutionException(type);
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
