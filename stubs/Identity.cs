// Stand-in for the ABP framework (Volo.Abp.Identity): the entities, the base repository contracts,
// a plain in-memory admin seeder, the seed contributor and the module, with only what this project calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity;

public class IdentityUser : ExtensibleObject
{
}

public class IdentityRole : ExtensibleObject
{
}

public class OrganizationUnit : ExtensibleObject
{
}

public interface IIdentityUserRepository : IRepository
{
}

public interface IIdentityRoleRepository : IRepository
{
}

public interface IOrganizationUnitRepository : IRepository
{
}

public interface IIdentityDataSeeder
{
    Task SeedAsync(string adminEmail, string? adminPassword, Guid? tenantId = null);
}

public class IdentityDataSeeder : IIdentityDataSeeder
{
    public List<(string Email, string? Password, Guid? TenantId)> Admins { get; } = new();

    public Task SeedAsync(string adminEmail, string? adminPassword, Guid? tenantId = null)
    {
        // Keeps one admin per tenant in a list, unlike ABP, which creates the admin user and role
        // in the store.
        if (!Admins.Exists(admin => admin.TenantId == tenantId))
            Admins.Add((adminEmail, adminPassword, tenantId));
        return Task.CompletedTask;
    }
}

public class IdentityDataSeedContributor(IIdentityDataSeeder identityDataSeeder)
{
    public const string AdminEmailDefaultValue = "admin@abp.io";

    protected IIdentityDataSeeder IdentityDataSeeder { get; } = identityDataSeeder;

    /// <summary>
    /// A missing password stays null here, unlike ABP, which uses its default.
    /// </summary>
    public virtual Task SeedAsync(DataSeedContext context) =>
        IdentityDataSeeder.SeedAsync(context["AdminEmail"] as string ?? AdminEmailDefaultValue, context["AdminPassword"] as string, context.TenantId);
}

public class AbpIdentityDomainModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton<IIdentityDataSeeder, IdentityDataSeeder>();
        context.Services.AddTransient<IdentityDataSeedContributor>();
    }
}
