/*
 * An empty ABP module whose only role is depending on two identity modules.
 */
using Volo.Abp.Identity;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Identity
{
    [DependsOn(typeof(IxvoLioAbpIdentityDomainSharedModule), typeof(AbpIdentityDomainModule))]
    public class IdentityDomainModule : AbpModule
    {
    }
}
