namespace Zenrizo.BRAVITOR.Clients.Core.Tenants.Internal
{
    /// <summary>
    /// Provider for the default tenant.
    /// Default tenant is "shared".
    /// </summary>
    internal class SharedTenantProvider : IDefaultTenantProvider
    {
        /// <summary>
        /// Gets the default tenant: "shared"
        /// </summary>
        /// <returns>The default tenant: "shared"</returns>
        public string GetTenant()
        {
            // This name is fixed and does not depend on stored settings.
            return "shared";
        }
    }
}
