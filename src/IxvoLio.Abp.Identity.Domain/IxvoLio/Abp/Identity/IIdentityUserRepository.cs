/*
 * Extends the ABP identity user repository with a name lookup by id, a filtered user list, a
 * lookup by phone number that can require the number to be confirmed, and a leader assignment
 * applied to several users in one call.
 */
using Volo.Abp.Domain.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace IxvoLio.Abp.Identity;

public interface IIdentityUserRepository : Volo.Abp.Identity.IIdentityUserRepository
{
    Task<string?> GetNameAsync(Guid id, CancellationToken cancellationToken = default);

    Task<List<Volo.Abp.Identity.IdentityUser>> GetListAsync(string filter, bool includeDetails = false, CancellationToken cancellationToken = default);

    Task<Volo.Abp.Identity.IdentityUser?> FindByPhoneNumberAsync(string phoneNumber, bool isConfirmed = true, bool includeDetails = false, CancellationToken cancellationToken = default);

    Task SetLeaderAsync(List<Guid> ids, Guid? leaderId);
}
