using System;
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Tenants.Internal
{
    /// <summary>
    /// Same contract as ITenantProvider; used internally to obtain the default tenant.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IDefaultTenantProvider
    {
        /// <summary>
        /// Gets the currently active tenant. May throw <exception cref="InvalidOperationException"></exception> if the app is in an invalid state where no tenant is active.
        /// </summary>
        /// <returns>The current tenant</returns>
        string GetTenant();
    }
}
