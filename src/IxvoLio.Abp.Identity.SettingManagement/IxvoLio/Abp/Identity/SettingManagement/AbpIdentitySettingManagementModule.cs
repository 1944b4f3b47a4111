/*
 * An empty ABP module: it keeps the base ConfigureServices and adds no services.
 */
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Identity.SettingManagement;

public class AbpIdentitySettingManagementModule : AbpModule
{
}
