/*
 * Declares loading per-book user settings, falling back to defaults, and a save operation that
 * takes no settings argument.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface IBookUserSettingsService
    {
        Task<BookUserSettings> GetBookUserSettingsOrDefaultAsync();

        Task SaveBookUserSettingsAsync();
    }
}
