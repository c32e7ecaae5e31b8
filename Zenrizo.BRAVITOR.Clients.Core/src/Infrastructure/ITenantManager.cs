using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    /// <summary>
    /// Tenant selection drives tenant-bound branding settings; the stored form of a tenant id may
    /// differ from the form shown to the user.
    /// </summary>
    public interface ITenantManager
    {
        /// <summary>
        /// Changes the current tenant, which will change all tenant bound settings affecting branding
        /// </summary>
        /// <param name="newTenant"></param>
        /// <returns></returns>
        Task<UpdateTenantResult> SetTenantAsync(string newTenant);

        /// <summary>
        /// Gets the currently active tenant.
        /// </summary>
        /// <returns>The current tenant</returns>
        string GetTenant();

        /// <summary>
        /// Converts from storable format to a tenant id that the user can understand
        /// </summary>
        /// <param name="tenant">The tenant.</param>
        /// <returns></returns>
        string GetUserfriendlyTenant(string tenant);
    }
}
