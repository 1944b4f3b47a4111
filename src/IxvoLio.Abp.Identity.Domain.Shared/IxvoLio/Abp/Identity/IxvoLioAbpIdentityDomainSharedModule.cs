/*
 * An empty ABP module that registers no services and declares no dependencies.
 */
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Identity;

public class IxvoLioAbpIdentityDomainSharedModule : AbpModule
{
}
