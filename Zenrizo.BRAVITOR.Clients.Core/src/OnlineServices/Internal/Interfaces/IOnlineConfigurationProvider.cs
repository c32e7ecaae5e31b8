/*
 * Fetches ConfigurationData from a discovery service URL, optionally for a tenant id. The tenantId
 * parameter defaults to null when it is omitted.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineConfigurationProvider
    {
        Task<ConfigurationData> GetConfigurationAsync(string discoveryServiceUrl, string tenantId = null);
    }
}
