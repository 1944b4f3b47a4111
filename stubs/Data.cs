// Stand-in for the ABP framework (Volo.Abp.Data and Volo.Abp.Domain.Repositories):
// the data seed context and the extra properties kept per entity, with only what this project calls.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Data
{
    public class DataSeedContext(Guid? tenantId = null)
    {
        public Guid? TenantId { get; } = tenantId;

        private readonly Dictionary<string, object?> _properties = new();

        public object? this[string name]
        {
            get => _properties.GetValueOrDefault(name);
            set => _properties[name] = value;
        }
    }

    public abstract class ExtensibleObject
    {
        public Dictionary<string, object?> ExtraProperties { get; } = new();
    }

    public static class HasExtraPropertiesExtensions
    {
        public static void SetProperty(this ExtensibleObject source, string name, object? value) => source.ExtraProperties[name] = value;

        /// <summary>
        /// Only casts; ABP's GetProperty also converts stored values, such as strings, to
        /// TProperty.
        /// </summary>
        public static TProperty? GetProperty<TProperty>(this ExtensibleObject source, string name) =>
            source.ExtraProperties.TryGetValue(name, out var value) ? (TProperty?)value : default;

        public static void RemoveProperty(this ExtensibleObject source, string name) => source.ExtraProperties.Remove(name);
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository
    {
    }
}
