/*
 * Builds the dependency container at start-up, and the rest of the run resolves types from it.
 * RegisterDependencies must run first, because _container stays null until it does.
 */
using System;
using System.Reflection;
using Autofac;

namespace Prilarex.Bootstrap
{
    /// <summary>
    /// The app's Autofac container: every view model, and every service with the interfaces it
    /// implements.
    /// </summary>
    public static class AppContainer
    {
        private static IContainer _container;

        public static void RegisterDependencies()
        {
            var builder = new ContainerBuilder();
            var assembly = typeof(AppContainer).GetTypeInfo().Assembly;

            // View models are registered as their own type, and each resolve gives a new instance.
            builder.RegisterAssemblyTypes(assembly)
                .Where(t => t.Name.EndsWith("ViewModel"));
            // Services and repositories are resolved by their interfaces, and one instance is
            // shared for the container's lifetime.
            builder.RegisterAssemblyTypes(assembly)
                .Where(t => t.Namespace != null && (t.Namespace.StartsWith("Prilarex.Services") || t.Namespace == "Prilarex.Repository"))
                .AsImplementedInterfaces()
                .SingleInstance();

            _container = builder.Build();
        }

        public static T Resolve<T>() => _container.Resolve<T>();

        public static object Resolve(Type type) => _container.Resolve(type);
    }
}
