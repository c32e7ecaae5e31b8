/*
 * Offline storage of BookUserSettings, saved and loaded under a user name and book id pair.
 * Because both values form the key, the same book holds separate settings for each user.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineBookUserSettingsProvider
    {
        Task<BookUserSettings> GetOfflineBookUserSettingsAsync(string userName, Guid bookId);

        Task SaveOfflineBookUserSettingsAsync(string userName, Guid bookId, BookUserSettings settings);
    }
}
