/*
 * Loads and stores LocalUserSettings for offline use. Both methods are asynchronous and use the
 * user name as the key.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineLocalUserSettingsProvider
    {
        Task<LocalUserSettings> LoadSettingsAsync(string userName);
        Task StoreSettingsAsync(string userName, LocalUserSettings settings);
    }
}
