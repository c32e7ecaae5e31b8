/*
 * Requests tenant styles from the server for a tenant id and returns a GetTenantStylesResponse.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineTenantProvider
    {
        Task<GetTenantStylesResponse> GetTenantStylesAsync(string tenantId);
    }
}
