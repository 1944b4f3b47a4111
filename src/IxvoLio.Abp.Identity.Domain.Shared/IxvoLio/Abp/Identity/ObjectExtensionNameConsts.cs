/*
 * Key names for extra properties; the tests read a role's display name back under DisplayName.
 */
namespace IxvoLio.Abp.Identity;

public static class ObjectExtensionNameConsts
{
    public const string Leader = "Leader";
    public const string MainOrganizationUnit = "MainOrganizationUnit";
    public const string Secretary = "Secretary";
    public const string DisplayName = "DisplayName";
}
