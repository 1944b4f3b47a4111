/*
 * Extends the ABP organization unit repository with a query for a unit's full display name, taking
 * a root name, a separator (default "/") and a reverse flag.
 */
using Volo.Abp.Domain.Repositories;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace IxvoLio.Abp.Identity;

public interface IOrganizationUnitRepository : Volo.Abp.Identity.IOrganizationUnitRepository
{
    Task<string> GetFullDisplayNameAsync(Guid id, string? rootName = "", string separator = "/", bool reverse = false, CancellationToken cancellationToken = default);
}
