/*
 * Holds one user's annotations and bookmarks in memory, split into entries the server has
 * confirmed (persisted) and local edits not yet confirmed (pending), all keyed by book id plus
 * book version. The constructor seeds everything from a snapshot, AddPending* records local edits,
 * and AddPersisted* merges server results, clears the pending edits they cover and stores the
 * server sync timestamp. Snapshots read the state back for one book version or for all of them.
 * Every public method and property takes the same lock, so the dictionaries and both timestamps
 * change and are read together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal
{
  internal class UserContentMemoryStorage : IUserContentMemoryStorage
  {
    private readonly object lockObject = new object();

    /// <summary>
    /// Keys join the Guid and the version, e.g. a Guid G at version 3 becomes "G|3", so one item at
    /// two versions is stored twice.
    /// </summary>
    private const string IdPattern = "{0}|{1}";
    /// <summary>
    /// Holds only the latest local change per key, because writing the same key again replaces the
    /// earlier entry.
    /// </summary>
    private readonly IDictionary<string, Annotation> pendingAnnotations;
    private readonly IDictionary<string, Bookmark> pendingBookmarks;
    /// <summary>
    /// Holds reading-user, trainer and classmate annotations in separate dictionaries, which this
    /// class changes in place.
    /// </summary>
    private readonly UserBookAnnotations persistedAnnotations;
    private readonly UserBookBookmarks persistedBookmarks;
    /// <summary>
    /// Changed only by the constructor and by AddPersistedAnnotations.
    /// </summary>
    private DateTime lastAnnotationsServerSyncTimestamp;
    private DateTime lastBookmarksServerSyncTimestamp;

    public UserContentMemoryStorage(UserContentSnapshot userContentSnapshot)
    {
      persistedAnnotations = new UserBookAnnotations(userContentSnapshot.PersistedReadingUserAnnotations, userContentSnapshot.PersistedTrainerAnnotations, userContentSnapshot.PersistedClassmatesAnnotations);

      persistedBookmarks = new UserBookBookmarks(userContentSnapshot.PersistedReadingUserBookmarks.ToList());

      // ToDictionary throws if two pending annotations in the snapshot share both id and version.
      pendingAnnotations = userContentSnapshot.PendingReadingUserAnnotations.ToDictionary(annotation => GetKeyName(annotation.Id, annotation.BookVersion), annotation => annotation);

      pendingBookmarks = userContentSnapshot.PendingReadingUserBookmarks.ToDictionary(bookmark => GetKeyName(bookmark.Id, bookmark.BookVersion), bookmark => bookmark);
      lastAnnotationsServerSyncTimestamp = userContentSnapshot.LastAnnotationsServerSyncTimestamp;
      lastBookmarksServerSyncTimestamp = userContentSnapshot.LastBookmarksServerSyncTimestamp;
    }

    public DateTime LastAnnotationsServerSyncTimestamp
    {
      get
      {
        lock (lockObject)
        {
          return lastAnnotationsServerSyncTimestamp;
        }
      }
    }

    public DateTime LastBookmarksServerSyncTimestamp
    {
      get
      {
        lock (lockObject)
        {
          return lastBookmarksServerSyncTimestamp;
        }
      }
    }

    public void AddPendingAnnotationChange(Annotation annotation)
    {
      lock (lockObject)
      {
        // Replaces any earlier pending change under the same key and does not look at the
        // persisted copy.
        pendingAnnotations[GetKeyName(annotation.Id, annotation.BookVersion)] = annotation;
      }
    }

    public void AddPendingBookmarkChange(Bookmark bookmark)
    {
      lock (lockObject)
      {
        pendingBookmarks[GetKeyName(bookmark.Id, bookmark.BookVersion)] = bookmark;
      }
    }

    /// <summary>
    /// Reading-user annotations go first because only they settle pending edits. The timestamp is
    /// stored even when all three collections are empty.
    /// </summary>
    public void AddPersistedAnnotations(IEnumerable<Annotation> readingUserAnnotations, IEnumerable<Annotation> trainerAnnotations, IEnumerable<Annotation> classmateAnnotations, DateTime serverTimestamp)
    {
      lock (lockObject)
      {
        AddOrUpdateReadingUserAnnotations(readingUserAnnotations);

        AddOrUpdateTrainerAnnotations(trainerAnnotations);
        AddOrUpdateClassmateAnnotations(classmateAnnotations);

        lastAnnotationsServerSyncTimestamp = serverTimestamp;
      }
    }


    /// <summary>
    /// Unlike annotations, bookmarks do not compare Modified, so the server copy always clears the
    /// pending entry.
    /// </summary>
    public void AddPersistedBookmarks(IEnumerable<Bookmark> bookmarks, DateTime serverTimestamp)
    {
      lock (lockObject)
      {
        foreach (var bookmark in bookmarks)
        {
          persistedBookmarks.ReadingUserBookmarks[GetKeyName(bookmark.Id, bookmark.BookVersion)] = bookmark;
          if (pendingBookmarks.ContainsKey(GetKeyName(bookmark.Id, bookmark.BookVersion)))
          {
            pendingBookmarks.Remove(GetKeyName(bookmark.Id, bookmark.BookVersion));
          }

          // Also moves pending bookmarks with the same id at other versions into persisted. For
          // example, with G|1 and G|2 pending and G|2 returned, G|2 is dropped and G|1 is moved
          // across.
          Guid currentBookmarkId = bookmark.Id;
          // ToArray takes a copy first because removing from pendingBookmarks while enumerating it
          // directly would throw.
          var bookmarksToRemove = pendingBookmarks.Where(a => a.Value.Id == currentBookmarkId).Select(a => a.Value).ToArray();
          foreach (var bookmarkToRemove in bookmarksToRemove)
          {
            persistedBookmarks.ReadingUserBookmarks[GetKeyName(bookmarkToRemove.Id, bookmarkToRemove.BookVersion)] = bookmarkToRemove;
            pendingBookmarks.Remove(GetKeyName(bookmarkToRemove.Id, bookmarkToRemove.BookVersion));
          }
        }

        lastBookmarksServerSyncTimestamp = serverTimestamp;
      }
    }

    /// <summary>
    /// Keeps only entries whose BookVersion equals version, but the two timestamps are shared by
    /// all versions and copied unchanged.
    /// </summary>
    public UserContentSnapshot GetUserContentSnapshot(short version)
    {
      lock (lockObject)
      {
        return new UserContentSnapshot
        {
          LastAnnotationsServerSyncTimestamp = lastAnnotationsServerSyncTimestamp,
          LastBookmarksServerSyncTimestamp = lastBookmarksServerSyncTimestamp,
          PersistedReadingUserAnnotations = persistedAnnotations.ReadingUserAnnotations.Values.Where(a => a.BookVersion == version).ToArray(),
          PersistedClassmatesAnnotations = persistedAnnotations.ClassmatesPublicAnnotations.Values.Where(a => a.BookVersion == version).ToArray(),
          PersistedTrainerAnnotations = persistedAnnotations.TrainerPublicAnnotations.Values.Where(a => a.BookVersion == version).ToArray(),
          PersistedReadingUserBookmarks = persistedBookmarks.ReadingUserBookmarks.Values.Where(a => a.BookVersion == version).ToArray(),
          PendingReadingUserAnnotations = pendingAnnotations.Values.Where(a => a.BookVersion == version).ToArray(),
          PendingReadingUserBookmarks = pendingBookmarks.Values.Where(a => a.BookVersion == version).ToArray()
        };
      }
    }

    public UserContentSnapshot GetUserContentSnapshotForAllVersions()
    {
      lock (lockObject)
      {
        return new UserContentSnapshot
        {
          LastAnnotationsServerSyncTimestamp = lastAnnotationsServerSyncTimestamp,
          LastBookmarksServerSyncTimestamp = lastBookmarksServerSyncTimestamp,
          PersistedReadingUserAnnotations = persistedAnnotations.ReadingUserAnnotations.Values.ToArray(),
          PersistedClassmatesAnnotations = persistedAnnotations.ClassmatesPublicAnnotations.Values.ToArray(),
          PersistedTrainerAnnotations = persistedAnnotations.TrainerPublicAnnotations.Values.ToArray(),
          PersistedReadingUserBookmarks = persistedBookmarks.ReadingUserBookmarks.Values.ToArray(),
          PendingReadingUserAnnotations = pendingAnnotations.Values.ToArray(),
          PendingReadingUserBookmarks = pendingBookmarks.Values.ToArray()
        };
      }
    }

    /// <summary>
    /// Removes the pending change only if it still carries the Modified value that was sent. If a
    /// newer local edit has replaced it since, the method returns false and the newer edit stays
    /// pending.
    /// </summary>
    public bool TryRemovePendingAnnotationChange(Guid annotationId, short bookVersion, DateTime modified)
    {
      lock (lockObject)
      {
        var key = GetKeyName(annotationId, bookVersion);
        Annotation currentAnnotation;
        if (pendingAnnotations.TryGetValue(key, out currentAnnotation))
        {
          return currentAnnotation.Modified == modified && pendingAnnotations.Remove(key);
        }

        return false;
      }
    }

    /// <summary>
    /// No Modified check here, so any pending bookmark under the key is removed.
    /// </summary>
    public bool TryRemovePendingBookmarkChange(Guid bookmarkId, short bookVersion)
    {
      lock (lockObject)
      {
        var key = GetKeyName(bookmarkId, bookVersion);
        Bookmark currentBookmark;
        if (pendingBookmarks.TryGetValue(key, out currentBookmark))
        {
          return pendingBookmarks.Remove(key);
        }

        return false;
      }
    }

    /// <summary>
    /// Classmate and trainer annotations are only overwritten; they never touch pending state.
    /// </summary>
    private void AddOrUpdateClassmateAnnotations(IEnumerable<Annotation> classmateAnnotations)
    {
      foreach (var annotation in classmateAnnotations)
      {
        persistedAnnotations.ClassmatesPublicAnnotations[GetKeyName(annotation.Id, annotation.BookVersion)] = annotation;
      }
    }

    private void AddOrUpdateReadingUserAnnotations(IEnumerable<Annotation> readingUserAnnotations)
    {
      foreach (var annotation in readingUserAnnotations)
      {
        persistedAnnotations.ReadingUserAnnotations[GetKeyName(annotation.Id, annotation.BookVersion)] = annotation;

        Annotation pendingAnnotation;
        pendingAnnotations.TryGetValue(GetKeyName(annotation.Id, annotation.BookVersion), out pendingAnnotation);
        // A pending edit newer than the server copy stays pending. For example, pending at 11:00
        // against a server copy at 10:00 is kept.
        if (pendingAnnotation != null && pendingAnnotation.Modified <= annotation.Modified)
        {
          pendingAnnotations.Remove(GetKeyName(pendingAnnotation.Id, pendingAnnotation.BookVersion));
        }

        // Copies every pending annotation with the same id, at any version, into persisted. This
        // includes a same-key edit kept above, whose local copy then replaces the server copy just
        // written. Each is removed from pending only if it is not newer than the server copy: with
        // the server at 10:00, G|1 at 09:00 is removed and G|3 at 11:00 stays.
        Guid currentAnnotationId = annotation.Id;
        // The list is copied with ToArray because entries are removed inside the loop.
        var annotationsToRemove = pendingAnnotations.Where(a => a.Value.Id == currentAnnotationId).Select(a => a.Value).ToArray();
        foreach (var annotationToRemove in annotationsToRemove)
        {
          var id = GetKeyName(annotationToRemove.Id, annotationToRemove.BookVersion);
          persistedAnnotations.ReadingUserAnnotations[id] = annotationToRemove;
          if (annotationToRemove.Modified <= annotation.Modified)
          {
            pendingAnnotations.Remove(id);
          }
        }
      }
    }

    private void AddOrUpdateTrainerAnnotations(IEnumerable<Annotation> trainerAnnotations)
    {
      foreach (var annotation in trainerAnnotations)
      {
        persistedAnnotations.TrainerPublicAnnotations[GetKeyName(annotation.Id, annotation.BookVersion)] = annotation;
      }
    }

    private string GetKeyName(Guid id, short version)
    {
      return string.Format(IdPattern, id, version);
    }
  }
}
