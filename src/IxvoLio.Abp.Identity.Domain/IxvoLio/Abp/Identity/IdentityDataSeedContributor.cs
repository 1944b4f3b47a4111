/*
 * Replaces ABP's identity seed contributor so the admin email and password come from the seed
 * context's "AdminEmail" and "AdminPassword" entries. It falls back to defaults when the context
 * is null or an entry is missing or not a string, and passes the context's tenant id on.
 */
using System.Threading.Tasks;
using Volo.Abp.Data;
using Volo.Abp.Identity;

namespace IxvoLio.Abp.Identity;

public class IdentityDataSeedContributor : Volo.Abp.Identity.IdentityDataSeedContributor
{
    public IdentityDataSeedContributor(IIdentityDataSeeder identityDataSeeder)
        : base(identityDataSeeder)
    {
    }

    public override Task SeedAsync(DataSeedContext context)
    {
        return IdentityDataSeeder.SeedAsync(
            context?["AdminEmail"] as string ?? IdentityDataSeedContributor.AdminEmailDefaultValue,
            context?["AdminPassword"] as string ?? "1q2w3E*!@#",
            context?.TenantId
        );
    }
}
