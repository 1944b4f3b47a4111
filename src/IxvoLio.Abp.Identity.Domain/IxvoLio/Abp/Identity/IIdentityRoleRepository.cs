/*
 * Extends the ABP identity role repository with a lookup of roles from a list of ids, a filtered
 * and pageable query for one role's users, and a count of that role's users.
 */
using Volo.Abp.Domain.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace IxvoLio.Abp.Identity;

public interface IIdentityRoleRepository : Volo.Abp.Identity.IIdentityRoleRepository
{
    Task<List<Volo.Abp.Identity.IdentityRole>> GetListByIdListAsync(List<Guid> roleIds, bool includeDetails = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// By default there is no sorting or filter, nothing is skipped and up to int.MaxValue users
    /// are taken, so all of the role's users can come back in one call.
    /// </summary>
    Task<List<Volo.Abp.Identity.IdentityUser>> GetUsersAsync(Guid id, string? sorting = null, int maxResultCount = int.MaxValue, int skipCount = 0, string? filter = null, bool includeDetails = false, CancellationToken cancellationToken = default);

    Task<long> GetUsersCountAsync(Guid id, string? filter = null, CancellationToken cancellationToken = default);
}
