/*
 * Fetches bookshelf information from the server. It takes no user parameter, unlike the offline
 * bookshelf store, which is keyed by user name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineBookshelfProvider
    {
        Task<UserBookshelfInformation> GetUserBookshelfAsync();
    }
}
