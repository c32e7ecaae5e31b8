/*
 * Extends the tenant style contract with setting a new tenant, which returns an
 * UpdateTenantResult.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface ITenantStyleService : ITenantStyleProvider
    {
        Task<UpdateTenantResult> SetTenantAsync(string newTenant);
    }
}
