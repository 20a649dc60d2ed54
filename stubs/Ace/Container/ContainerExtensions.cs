// Stand-in for the Ace client framework's container extensions (not served), over
// Microsoft.Extensions.DependencyInjection: keyed services carry the string aliases.
using System.Linq;
using System.Reflection;
using Ace.Container;
using Microsoft.Extensions.DependencyInjection;

namespace Ace.Container
{
    public enum LifetimeScopeEnum
    {
        Singleton,
        SINGLE_USE
    }
}

namespace Ace
{
    public static class ContainerExtensions
    {
        public static IServiceCollection AddAliasedWithLifetime(this IServiceCollection services, Type serviceType, Type implementationType, string alias, LifetimeScopeEnum lifetime)
        {
            if (lifetime == LifetimeScopeEnum.SINGLE_USE)
            {
                services.AddTransient(serviceType, sp => Create(sp, implementationType));
                services.AddKeyedTransient(typeof(object), alias, (sp, key) => Create(sp, implementationType));
                return services;
            }

            return services.AddSegregatedSingletonWithAlias(implementationType, alias, new[] { serviceType });
        }

        public static IServiceCollection AddSegregatedSingleton(this IServiceCollection services, Type implementationType, Type[] serviceTypes)
        {
            services.AddSingleton(implementationType, sp => Create(sp, implementationType));
            foreach (var serviceType in serviceTypes.Where(t => t != implementationType))
            {
                services.AddSingleton(serviceType, sp => sp.GetRequiredService(implementationType));
            }

            return services;
        }

        public static IServiceCollection AddSegregatedSingletonWithAlias(this IServiceCollection services, Type implementationType, string alias, Type[] serviceTypes)
        {
            services.AddSegregatedSingleton(implementationType, serviceTypes);
            services.AddKeyedSingleton(typeof(object), alias, (sp, key) => sp.GetRequiredService(implementationType));
            return services;
        }

        public static object GetServiceByAlias(this IServiceProvider provider, string alias)
        {
            return alias == null ? null : ((IKeyedServiceProvider)provider).GetKeyedService(typeof(object), alias);
        }

        public static T GetServiceAsT<T>(this IServiceProvider provider)
        {
            return (T)provider.GetService(typeof(T));
        }

        public static T GetRequiredServiceAsT<T>(this IServiceProvider provider)
        {
            return (T)provider.GetRequiredService(typeof(T));
        }

        /// <summary>
        /// Builds the type through its widest constructor; a parameter that nothing registers
        /// is handed in as null, as the framework's container does.
        /// </summary>
        public static object Create(IServiceProvider provider, Type implementationType)
        {
            var constructor = implementationType.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length)
                .First();
            var arguments = constructor.GetParameters()
                .Select(p => provider.GetService(p.ParameterType) ?? (p.HasDefaultValue ? p.DefaultValue : null))
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
