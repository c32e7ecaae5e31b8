using System;
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Tenants
{
    /// <summary>
    /// Read-only access to the active tenant; throws InvalidOperationException when none is active.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    public interface ITenantProvider
    {
        /// <summary>
        /// Gets the currently active tenant. May throw <exception cref="InvalidOperationException"></exception> if the app is in an invalid state where no tenant is active.
        /// </summary>
        /// <returns>The current tenant</returns>
        string GetTenant();
    }
}
