/*
 * Holds the reader's bookmarks together with the since and until server timestamps they cover. The
 * list reference is stored as given, including null, and exposed as IEnumerable. Nothing checks
 * the order of the two timestamps.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal
{
    public class UserBookBookmarksTimeWindow
    {
        private readonly IEnumerable<Bookmark> readingUserBookmarks;

        private readonly DateTime sinceServerTimeStamp;

        private readonly DateTime untilServerTimeStamp;

        public UserBookBookmarksTimeWindow(IList<Bookmark> readingUserBookmarks, DateTime sinceServerTimeStamp, DateTime untilServerTimeStamp)
        {
            this.readingUserBookmarks = readingUserBookmarks;

            this.untilServerTimeStamp = untilServerTimeStamp;
            this.sinceServerTimeStamp = sinceServerTimeStamp;
        }

        public IEnumerable<Bookmark> ReadingUserBookmarks
        {
            get { return readingUserBookmarks; }
        }

        public DateTime SinceServerTimeStamp
        {
            get { return sinceServerTimeStamp; }
        }

        public DateTime UntilServerTimeStamp
        {
            get { return untilServerTimeStamp; }
        }
    }
}
