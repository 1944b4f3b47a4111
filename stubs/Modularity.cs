// Stand-in for the ABP framework (Volo.Abp), which the NuGet registry here does not serve:
// the module system, ISingletonDependency and the start of an application, with only what this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.DependencyInjection
{
    public interface ISingletonDependency
    {
    }
}

namespace Volo.Abp.Modularity
{
    public abstract class AbpModule
    {
        public virtual void ConfigureServices(ServiceConfigurationContext context)
        {
        }
    }

    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }
}

namespace Volo.Abp
{
    public static class AbpApplicationFactory
    {
        // Loads the startup module and, dependencies first, the modules it names in DependsOn.
        public static AbpApplication Create<TStartupModule>() where TStartupModule : AbpModule
        {
            var context = new ServiceConfigurationContext(new ServiceCollection());
            foreach (var moduleType in Load(typeof(TStartupModule), new List<Type>()))
            {
                // Exposes every other interface but not the class; ABP by default exposes the
                // class and name-matching interfaces.
                foreach (var type in moduleType.Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && typeof(ISingletonDependency).IsAssignableFrom(t)))
                foreach (var serviceType in type.GetInterfaces().Where(i => i != typeof(ISingletonDependency)))
                    context.Services.TryAddEnumerable(ServiceDescriptor.Singleton(serviceType, type));
                ((AbpModule)Activator.CreateInstance(moduleType)!).ConfigureServices(context);
            }
            return new AbpApplication(context.Services);
        }

        private static List<Type> Load(Type moduleType, List<Type> loaded)
        {
            if (!loaded.Contains(moduleType))
            {
                foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
                    Load(dependency, loaded);
                loaded.Add(moduleType);
            }
            return loaded;
        }
    }

    // The loaded application: its services can be had once it is initialized.
    public class AbpApplication(IServiceCollection services)
    {
        public IServiceProvider ServiceProvider { get; private set; } = null!;

        /// <summary>
        /// Only builds the provider; ABP's Initialize also runs each module's
        /// OnApplicationInitialization.
        /// </summary>
        public void Initialize() => ServiceProvider = services.BuildServiceProvider();
    }
}

namespace System
{
    public static class AbpStringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string? str) => string.IsNullOrWhiteSpace(str);
    }
}
