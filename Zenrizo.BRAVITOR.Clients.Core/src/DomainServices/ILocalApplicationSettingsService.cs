/*
 * Declares loading application-wide local settings or their defaults, and storing the chosen
 * language ISO code and the tenant separately.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ILocalApplicationSettingsService
    {
        Task<LocalApplicationSettings> LoadSettingsOrDefaultAsync();

        Task StoreSelectedLanguageIsoCodeAsync(string isoCode);

        Task StoreSelectedTenantAsync(string tenant);
    }
}
