/*
 * Indexes the reader's bookmarks by "Id|BookVersion", the same pair that Bookmark.Equals uses; a
 * null list yields an empty dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal
{
    public class UserBookBookmarks
    {
        private const string IdPattern = "{0}|{1}";

        private readonly IDictionary<string, Bookmark> readingUserBookmarks;

        public UserBookBookmarks(IList<Bookmark> bookmarks)
        {
            IList<Bookmark> safeBookmarks = bookmarks ?? new List<Bookmark>();
            // Two bookmarks with the same Id and version make ToDictionary throw
            // ArgumentException.
            this.readingUserBookmarks = safeBookmarks.ToDictionary(bookmark => string.Format(IdPattern, bookmark.Id, bookmark.BookVersion), bookmark => bookmark);
        }

        public IDictionary<string, Bookmark> ReadingUserBookmarks
        {
            get { return readingUserBookmarks; }
        }
    }
}
