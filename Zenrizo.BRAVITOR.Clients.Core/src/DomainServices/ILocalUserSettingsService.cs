/*
 * Declares loading local user settings or their defaults, and storing a whole LocalUserSettings
 * object back.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ILocalUserSettingsService
    {
        Task<LocalUserSettings> LoadSettingsOrDefaultAsync();

        Task StoreSettingsAsync(LocalUserSettings settings);
    }
}
