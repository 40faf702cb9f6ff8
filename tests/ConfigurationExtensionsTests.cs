/*
 * Tests the configuration binding extensions against a small in-memory configuration. They check
 * that a section binds by type name or by explicit name, that the bound object can be registered
 * and resolved from a service container, and that null arguments throw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BrameFen.Extensions.Configuration.Tests
{
    public class MySettings
    {
        public string Name { get; set; }
    }

    public class ConfigurationExtensionsTests
    {
        /// <summary>
        /// The two sections hold different Name values, so each assertion shows which section was
        /// read.
        /// </summary>
        private readonly IConfiguration configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["MySettings:Name"] = "a", ["Other:Name"] = "b" })
            .Build();

        [Fact]
        public void BindSectionToReadsNamedOrTypeNamedSection()
        {
            // No section name is given, so expecting "a" means the section named after the type,
            // MySettings, is bound.
            Assert.Equal("a", configuration.BindSectionTo<MySettings>().Name);
            Assert.Equal("b", configuration.BindSectionTo<MySettings>("Other").Name);
        }

        [Fact]
        public void AddConfigurationSectionRegistersBoundInstance()
        {
            var services = new ServiceCollection().AddConfigurationSection<MySettings>(configuration, "Other");
            Assert.Equal("b", services.BuildServiceProvider().GetRequiredService<MySettings>().Name);
            // A null configuration and a null service collection must each throw
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new ServiceCollection().AddConfigurationSection<MySettings>(null));
            Assert.Throws<ArgumentNullException>(() => default(IServiceCollection).AddConfigurationSection<MySettings>(configuration));
        }
    }
}
