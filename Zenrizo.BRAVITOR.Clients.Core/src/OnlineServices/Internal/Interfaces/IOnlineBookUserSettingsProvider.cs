/*
 * Reads and updates a book's BookUserSettings on the server by book id. Neither call takes a user
 * name, unlike the offline settings store.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineBookUserSettingsProvider
    {
        Task<BookUserSettings> GetBookUserSettingsAsync(Guid bookId);
        Task UpdateBookUserSettingsAsync(Guid bookId, BookUserSettings bookUserSettings);
    }
}
