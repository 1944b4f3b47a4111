/*
 * Builds on ABP identity, this library's shared module and identity setting management, and
 * registers this namespace's seed contributor in place of ABP's.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;
using IxvoLio.Abp.Identity.SettingManagement;

namespace IxvoLio.Abp.Identity;

[DependsOn(typeof(AbpIdentityDomainModule), typeof(IxvoLioAbpIdentityDomainSharedModule),
    typeof(AbpIdentitySettingManagementModule))]
public class IxvoLioAbpIdentityDomainModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Replace swaps the existing registration, so resolving the ABP base type returns the
        // subclass as a transient service.
        context.Services.Replace(ServiceDescriptor.Transient<Volo.Abp.Identity.IdentityDataSeedContributor,
            IdentityDataSeedContributor>());
    }
}
