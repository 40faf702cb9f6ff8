/*
 * Binds a configuration section onto a new instance of a settings class and registers that
 * instance in the service collection as a singleton. Without a section name, the class's own type
 * name is used, so an AppSettings class reads the "AppSettings" section.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace BrameFen.Extensions.Configuration
{
    public static class ConfigurationExtensions
    {
        public static IServiceCollection AddConfigurationSection<TConfig>(this IServiceCollection services,
            IConfiguration configuration, string sectionName = null)
            where TConfig : class, new()
        {
            if (services == null)
                throw new ArgumentNullException(nameof(services));
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));

            // Binding runs once here, so the registered object keeps the values as they were at
            // registration.
            var config = configuration.BindSectionTo<TConfig>(sectionName);
            services.AddSingleton(config);

            return services;
        }

        public static TConfig BindSectionTo<TConfig>(this IConfiguration configuration, string sectionName = null)
            where TConfig : class, new()
        {
            var result = new TConfig();
            // Properties with no matching key keep whatever the parameterless constructor set.
            configuration.Bind(sectionName ?? result.GetType().Name, result);
            return result;
        }
    }
}
