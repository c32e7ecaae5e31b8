using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookmarks;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    /// <summary>
    ///     Implements <see cref="IOnlineBookmarkProvider" /> by wrapping the
    ///     <see cref="ILoggedInServiceClient" /> bookmarks functionality.
    /// </summary>
    internal class OnlineBookmarkProvider : IOnlineBookmarkProvider
    {
        /// <summary>
        ///     The configuration provider.
        /// </summary>
        private readonly IConfigurationProvider configurationProvider;

        /// <summary>
        ///     The logged in service client.
        /// </summary>
        private readonly ILoggedInServiceClient loggedInServiceClient;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OnlineBookmarkProvider" /> class.
        /// </summary>
        /// <param name="loggedInServiceClient">The logged in service client.</param>
        /// <param name="configurationProvider">The configuration provider.</param>
        public OnlineBookmarkProvider(
            ILoggedInServiceClient loggedInServiceClient,
            IConfigurationProvider configurationProvider)
        {
            this.loggedInServiceClient = loggedInServiceClient;
            this.configurationProvider = configurationProvider;
        }

        /// <summary>
        ///     Gets the <see cref="UserBookBookmarksTimeWindow" /> for the given <paramref name="bookId" /> since
        ///     <paramref name="sinceServerTimeStamp" />.
        /// </summary>
        /// <param name="bookId">The book identifier.</param>
        /// <param name="sinceServerTimeStamp">The since server time stamp.</param>
        /// <returns>The user book bookmarks time window.</returns>
        public async Task<UserBookBookmarksTimeWindow> GetBookmarksAsync(Guid bookId, DateTime sinceServerTimeStamp)
        {
            // The request carries only the book; the since time stamp travels as a separate
            // argument to the client, not inside the request object.
            var request = new GetBookmarksRequest { BookId = bookId };

            var response = await this.loggedInServiceClient.TryGetAsync<GetBookmarksResponse>(
                this.configurationProvider.GetWebServiceConfiguration().BookmarksUrl,
                request,
                sinceServerTimeStamp).ConfigureAwait(false);

            // A null response from TryGetAsync is passed on as null rather than an empty window,
            // so callers can tell a failed fetch from a book with no changed bookmarks.
            if (response == null)
            {
                return null;
            }

            // The window runs from the caller's since time stamp to the server's own time stamp,
            // so the next fetch can start from the server clock rather than the local one.
            return new UserBookBookmarksTimeWindow(
                response.ReadingUserBookmarks.Select(x => x.GetAsBookmark()).ToList(),
                sinceServerTimeStamp,
                response.ServerTimeStamp);
        }

        /// <summary>
        ///     Saves the bookmark.
        /// </summary>
        /// <param name="bookmark">The bookmark.</param>
        /// <param name="bookId">The book identifier.</param>
        /// <returns>An asynchronous operation.</returns>
        public async Task SaveBookmarkAsync(Bookmark bookmark, Guid bookId)
        {
            // The book identifier is stored in the DTO alongside the bookmark, since the request
            // holds only the changed bookmark.
            var request = new SaveBookmarkRequest { ChangedBookmark = new BookmarkDTO(bookmark, bookId) };

            // PutAsync is awaited without a Try variant, so any failure it raises reaches the
            // caller instead of being turned into a null result.
            await this.loggedInServiceClient.PutAsync(
                this.configurationProvider.GetWebServiceConfiguration().BookmarksUrl,
                request)
                .ConfigureAwait(false);
        }
    }
}
