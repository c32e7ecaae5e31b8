/*
 * Server access to the bookmarks of one book, shaped like the annotation provider.
 * GetBookmarksAsync returns a UserBookBookmarksTimeWindow starting at a server timestamp, and
 * SaveBookmarkAsync sends one Bookmark for a book id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineBookmarkProvider
    {
        Task<UserBookBookmarksTimeWindow> GetBookmarksAsync(Guid bookId, DateTime sinceServerTimeStamp);

        Task SaveBookmarkAsync(Bookmark bookmark, Guid bookId);
    }
}
