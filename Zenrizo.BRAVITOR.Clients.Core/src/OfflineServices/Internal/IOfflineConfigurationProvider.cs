/*
 * Offline storage of ConfigurationData. None of the three methods takes a user or other key, so
 * saving, loading and removing all address one configuration.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineConfigurationProvider
    {
        Task<ConfigurationData> GetOfflineConfigurationDataAsync();

        Task RemoveOfflineConfigurationDataAsync();

        Task SaveOfflineConfigurationDataAsync(ConfigurationData config);
    }
}
