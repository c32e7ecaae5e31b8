/*
 * Offline storage of bookshelf information, keyed by user name. The save method takes the
 * UserBookshelfInformation to store, and the get method returns it for a user name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineBookshelfProvider
    {
        Task SaveOfflineBookshelfInformationAsync(string userName, UserBookshelfInformation bookshelfInformation);

        Task<UserBookshelfInformation> GetOfflineBookshelfInformationAsync(string userName);

    }
}
