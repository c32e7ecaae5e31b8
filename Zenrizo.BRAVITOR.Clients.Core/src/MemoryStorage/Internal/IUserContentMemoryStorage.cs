/*
 * In-memory store of user annotations and bookmarks. Pending local changes are added one at a time
 * and can be removed one at a time, while persisted items arrive in batches stamped with a server
 * timestamp. Snapshots are read for one book version or for all versions.
 */
using System;
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;

namespace Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal
{
    internal interface IUserContentMemoryStorage
    {
        void AddPendingAnnotationChange(Annotation annotation);
        void AddPendingBookmarkChange(Bookmark bookmark);
        /// <summary>
        /// The persisted annotations come in three separate groups: the reading user's, the
        /// trainer's and the classmates'.
        /// </summary>
        void AddPersistedAnnotations(IEnumerable<Annotation> readingUserAnnotations, IEnumerable<Annotation> trainerAnnotations, IEnumerable<Annotation> classmateAnnotations, DateTime serverTimestamp);
        void AddPersistedBookmarks(IEnumerable<Bookmark> bookmarks, DateTime serverTimestamp);
        UserContentSnapshot GetUserContentSnapshot(short bookVersion);
        UserContentSnapshot GetUserContentSnapshotForAllVersions();
        /// <summary>
        /// Annotation removal also takes the modified time; bookmark removal matches on id and
        /// version only.
        /// </summary>
        bool TryRemovePendingAnnotationChange(Guid annotationId, short bookVersion, DateTime modified);
        bool TryRemovePendingBookmarkChange(Guid annotationId, short bookVersion);
    }
}
