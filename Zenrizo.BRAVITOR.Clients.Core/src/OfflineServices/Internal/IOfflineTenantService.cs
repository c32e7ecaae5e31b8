/*
 * Offline tenant styling. UpdateTenantStylesAsync takes a TenantStyle together with
 * ConfigurationData, and GetTenantStylesAsync returns a TenantStyle. InitializeAsync is a separate
 * asynchronous setup step.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineTenantService
    {
        Task<TenantStyle> GetTenantStylesAsync();
        Task UpdateTenantStylesAsync(TenantStyle style, ConfigurationData configurationData);
        Task InitializeAsync();
    }
}
