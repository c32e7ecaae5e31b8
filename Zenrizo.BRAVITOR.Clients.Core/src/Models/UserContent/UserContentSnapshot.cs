/*
 * Holds a book's annotations and bookmarks split into pending and persisted arrays, plus the time
 * of the last server sync for annotations and for bookmarks. The constructor starts every array
 * empty, so the combined properties work on a fresh object.
 */
using System;
using System.Linq;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.UserContent
{
    public class UserContentSnapshot
    {
        public UserContentSnapshot()
        {
            PendingReadingUserAnnotations = new Annotation[0];
            PendingReadingUserBookmarks = new Bookmark[0];
            PersistedReadingUserAnnotations = new Annotation[0];
            PersistedReadingUserBookmarks = new Bookmark[0];
            PersistedClassmatesAnnotations = new Annotation[0];
            PersistedTrainerAnnotations = new Annotation[0];
        }

        public Annotation[] AllReadingUserAnnotations
        {
            // Union removes duplicates using Annotation.Equals, which compares Id and BookVersion.
            // Pending items come first, so when an annotation appears in both arrays the pending
            // copy is kept. A new array is built on every read.
            get { return this.PendingReadingUserAnnotations.Union(this.PersistedReadingUserAnnotations).ToArray(); }
        }

        public Bookmark[] AllReadingUserBookmarks
        {
            // Applies the same rule to bookmarks: a pending copy wins over a persisted one with
            // the same Id and BookVersion.
            get { return this.PendingReadingUserBookmarks.Union(this.PersistedReadingUserBookmarks).ToArray(); }
        }

        public DateTime LastAnnotationsServerSyncTimestamp { get; set; }

        public DateTime LastBookmarksServerSyncTimestamp { get; set; }

        public Annotation[] PendingReadingUserAnnotations { get; set; }

        public Bookmark[] PendingReadingUserBookmarks { get; set; }

        public Annotation[] PersistedClassmatesAnnotations { get; set; }

        public Annotation[] PersistedReadingUserAnnotations { get; set; }

        public Bookmark[] PersistedReadingUserBookmarks { get; set; }

        public Annotation[] PersistedTrainerAnnotations { get; set; }
    }
}
