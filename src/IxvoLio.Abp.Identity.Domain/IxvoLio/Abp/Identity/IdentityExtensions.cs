/*
 * Reads and writes leader, main organization unit, secretary and display-name values in the
 * extra-property bag of ABP users, organization units and roles, keyed by names from
 * ObjectExtensionNameConsts. Each setter removes the entry instead of storing an empty value, so a
 * getter called after a clear returns null. Each getter reads the stored entry back as a nullable
 * Guid.
 */
using System;
using Volo.Abp.Data;
using Volo.Abp.Identity;

namespace IxvoLio.Abp.Identity;

public static class IdentityExtensions
{
    public static void SetLeader(this IdentityUser user, Guid? leader)
    {
        if (leader.HasValue)
            user.SetProperty(ObjectExtensionNameConsts.Leader, leader);
        else
            user.RemoveProperty(ObjectExtensionNameConsts.Leader);
    }
    public static Guid? GetLeader(this IdentityUser user)
    {
        return user.GetProperty<Guid?>(ObjectExtensionNameConsts.Leader);
    }

    public static void SetMainOrganizationUnit(this IdentityUser user, Guid? mainOrganizationUnit)
    {
        // Guid.Empty counts as unset here, so it removes the entry. The leader and secretary
        // setters store Guid.Empty as given.
        if (mainOrganizationUnit.HasValue && mainOrganizationUnit != Guid.Empty)
            user.SetProperty(ObjectExtensionNameConsts.MainOrganizationUnit, mainOrganizationUnit);
        else
            user.RemoveProperty(ObjectExtensionNameConsts.MainOrganizationUnit);
    }
    public static Guid? GetMainOrganizationUnit(this IdentityUser user)
    {
        return user.GetProperty<Guid?>(ObjectExtensionNameConsts.MainOrganizationUnit);
    }

    public static void SetLeader(this OrganizationUnit unit, Guid? leader)
    {
        if (leader.HasValue)
            unit.SetProperty(ObjectExtensionNameConsts.Leader, leader);
        else
            unit.RemoveProperty(ObjectExtensionNameConsts.Leader);
    }
    public static Guid? GetLeader(this OrganizationUnit unit)
    {
        return unit.GetProperty<Guid?>(ObjectExtensionNameConsts.Leader);
    }

    public static void SetSecretary(this OrganizationUnit unit, Guid? secretary)
    {
        if (secretary.HasValue)
            unit.SetProperty(ObjectExtensionNameConsts.Secretary, secretary);
        else
            unit.RemoveProperty(ObjectExtensionNameConsts.Secretary);
    }
    public static Guid? GetSecretary(this OrganizationUnit unit)
    {
        return unit.GetProperty<Guid?>(ObjectExtensionNameConsts.Secretary);
    }
    /// <summary>
    /// A null, empty or whitespace-only name removes the property. Any other text is stored
    /// unchanged, without trimming.
    /// </summary>
    public static void SetDisplayName(this IdentityRole role, string displayName)
    {
        if (displayName.IsNullOrWhiteSpace())
            role.RemoveProperty(ObjectExtensionNameConsts.DisplayName);
        else
            role.SetProperty(ObjectExtensionNameConsts.DisplayName, displayName);
    }
}
