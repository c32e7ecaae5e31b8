/*
 * Translates between real tenant identifiers and the names shown to users, and remembers the
 * chosen tenant in memory storage. GetTenant reads the stored tenant. On first use it falls back
 * to the tenant provider and caches that value, then maps it to the user-facing name.
 * SetTenantAsync maps the user-facing default name back to the real default tenant before asking
 * the style service to apply it. It stores the tenant only when the switch succeeds, which is the
 * value later returned by GetTenant.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Tenants;
using Zenrizo.BRAVITOR.Clients.Core.Tenants.Internal;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    /// <summary>
    /// Simplified wrapper around the tenant settings provided by the server.
    /// </summary>
    internal class UserFriendlyTenantManager : ITenantManager
    {
        /// <summary>
        /// Shown to users in place of the default provider's tenant; SetTenantAsync maps it back to
        /// the real default.
        /// </summary>
        private const string UserFriendlyDefaultTenantName = "galnevo";
        /// <summary>
        /// Key shared by SetTenantAsync and GetTenant for the tenant kept in memory storage.
        /// </summary>
        private const string TenantMemoryKey = "tenantAtNextStart";

        private readonly ITenantProvider tenantProvider;
        private readonly ITenantStyleService tenantStyleService;

        private readonly IDefaultTenantProvider defaultTenantProvider;

        private readonly IMemoryStorage memoryStorage;

        public UserFriendlyTenantManager(ITenantProvider tenantProvider, ITenantStyleService tenantStyleService, IDefaultTenantProvider defaultTenantProvider, IMemoryStorage memoryStorage)
        {
            this.tenantProvider = tenantProvider;
            this.tenantStyleService = tenantStyleService;
            this.defaultTenantProvider = defaultTenantProvider;
            this.memoryStorage = memoryStorage;
        }

        public string GetUserfriendlyTenant(string tenant)
        {
            // Whitespace-only input also counts as the default here, while SetTenantAsync checks
            // only null or empty. Example: a tenant equal to defaultTenantProvider.GetTenant()
            // yields "galnevo".
            if (string.IsNullOrWhiteSpace(tenant) || tenant == defaultTenantProvider.GetTenant())
            {
                return UserFriendlyDefaultTenantName;
            }
            else
            {
                return tenant;
            }
        }

        public async Task<UpdateTenantResult> SetTenantAsync(string newTenant)
        {
            string setTenant = newTenant;
            if (string.IsNullOrEmpty(newTenant) || newTenant == UserFriendlyDefaultTenantName)
            {
                setTenant = defaultTenantProvider.GetTenant();
            }
            UpdateTenantResult result = await tenantStyleService.SetTenantAsync(setTenant);
            // Only a successful switch is remembered, so after a failure GetTenant keeps returning
            // the previous tenant.
            if (result == UpdateTenantResult.Success)
            {
                memoryStorage.AddOrUpdate(TenantMemoryKey, setTenant);
            }
            return result;
        }

        public string GetTenant()
        {
            string tenant = memoryStorage.Get<string>(TenantMemoryKey);
            if(string.IsNullOrEmpty(tenant))
            {
                // Caches the provider's tenant so later calls read it from memory storage instead
                // of asking the provider again.
                tenant = tenantProvider.GetTenant();
                memoryStorage.Add(TenantMemoryKey, tenant);
            }
            return GetUserfriendlyTenant(tenant);
        }
    }
}
