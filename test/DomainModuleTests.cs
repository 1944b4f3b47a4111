/*
 * Drives the identity domain module through a built application: seeding admins from a seed
 * context, loading a second module with its dependencies, generating and checking TOTP codes, the
 * extra-property helpers on users, units and roles, and the token cache key.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using IxvoLio.Abp.Identity;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Identity;
using Xunit;

public class DomainModuleTests
{
    /// <summary>
    /// xUnit builds one class instance per test, so each test gets its own application and an empty
    /// singleton seeder.
    /// </summary>
    private readonly IServiceProvider _services = Initialize(AbpApplicationFactory.Create<IxvoLioAbpIdentityDomainModule>());

    private static IServiceProvider Initialize(AbpApplication application)
    {
        application.Initialize();
        return application.ServiceProvider;
    }

    [Fact]
    public async Task Seeds_the_admin_from_the_context_else_the_defaults()
    {
        var tenantId = Guid.NewGuid();
        var context = new DataSeedContext(tenantId) { ["AdminEmail"] = "boss@ixvolio.com", ["AdminPassword"] = "Secret1!" };
        // The empty context seeds the null tenant first; the second context names another tenant,
        // so the seeder keeps both, in this order.
        await _services.GetRequiredService<Volo.Abp.Identity.IdentityDataSeedContributor>().SeedAsync(new DataSeedContext());
        await _services.GetRequiredService<Volo.Abp.Identity.IdentityDataSeedContributor>().SeedAsync(context);

        var seeder = (IdentityDataSeeder)_services.GetRequiredService<IIdentityDataSeeder>();
        // The first entry expects the default email with the password 1q2w3E*!@# even though its
        // context gave none.
        Assert.Equal([(Volo.Abp.Identity.IdentityDataSeedContributor.AdminEmailDefaultValue, "1q2w3E*!@#", null), ("boss@ixvolio.com", "Secret1!", tenantId)], seeder.Admins);
    }

    [Fact]
    public void Older_module_loads_with_its_dependencies()
    {
        var services = Initialize(AbpApplicationFactory.Create<IdentityDomainModule>());
        Assert.NotNull(services.GetRequiredService<ITotpService>());
        Assert.NotNull(services.GetRequiredService<Volo.Abp.Identity.IdentityDataSeedContributor>());
    }

    [Fact]
    public void Totp_codes_validate_only_with_their_token_and_modifier()
    {
        var totp = _services.GetRequiredService<ITotpService>();
        var token = Encoding.UTF8.GetBytes("security-stamp");
        var code = int.Parse(totp.GenerateCode(token));

        Assert.True(totp.ValidateCode(token, code));
        Assert.False(totp.ValidateCode(token, code, "other"));
        // Adding one modulo 1,000,000 keeps a six-digit value and wraps, so 999999 becomes 0
        // rather than an out-of-range 1000000.
        Assert.False(totp.ValidateCode(token, (code + 1) % 1_000_000));
        Assert.Throws<ArgumentNullException>(() => totp.GenerateCode(null!));
    }

    [Fact]
    public void Extra_properties_read_back_and_are_removed_when_empty()
    {
        Guid leader = Guid.NewGuid(), unit = Guid.NewGuid(), secretary = Guid.NewGuid();
        var user = new IdentityUser();
        var organizationUnit = new OrganizationUnit();
        var role = new IdentityRole();
        user.SetLeader(leader);
        user.SetMainOrganizationUnit(unit);
        organizationUnit.SetLeader(leader);
        organizationUnit.SetSecretary(secretary);
        role.SetDisplayName("Managers");

        Assert.Equal((leader, unit, leader, secretary), (user.GetLeader(), user.GetMainOrganizationUnit(), organizationUnit.GetLeader(), organizationUnit.GetSecretary()));
        Assert.Equal("Managers", role.GetProperty<string>(ObjectExtensionNameConsts.DisplayName));

        // Null, Guid.Empty and a whitespace name each remove the key instead of storing it, which
        // leaves both dictionaries empty.
        user.SetLeader(null);
        user.SetMainOrganizationUnit(Guid.Empty);
        role.SetDisplayName(" ");
        Assert.Empty(user.ExtraProperties);
        Assert.Empty(role.ExtraProperties);
    }

    [Fact]
    public void Cache_key_holds_the_purpose_and_the_upper_cased_id()
    {
        // Id "ab12-cd" with purpose "ResetPassword" gives "Totp:" + purpose + ";p:" + "AB12-CD".
        Assert.Equal("Totp:ResetPassword;p:AB12-CD", SecurityTokenCacheItem.CalculateCacheKey("ab12-cd", "ResetPassword"));
    }
}
