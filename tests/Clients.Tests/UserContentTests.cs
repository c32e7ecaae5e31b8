/*
 * Tests UserContentManager and UserContentMemoryStorage for one user reading one book at version
 * 2. The manager builds diffs of annotations and bookmarks it has not yet reported, and the
 * storage keeps pending local changes apart from copies persisted from the server. Note builds
 * annotations whose Modified time is an offset in minutes from T0. Report turns a diff into a
 * comma-joined list of its non-empty categories, so an empty string means nothing was reported.
 */
using System;
using System.Linq;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;

namespace Clients.Tests
{
	public class UserContentTests
	{
		/// <summary>
		/// The book's version, used both for the open book and for the storage snapshots the tests
		/// read.
		/// </summary>
		private const short Version = 2;
		private static readonly DateTime T0 = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// The same storage goes into the user context the manager works on, so tests can check the
		/// manager's effects by reading the storage directly.
		/// </summary>
		private readonly UserContentMemoryStorage storage = new UserContentMemoryStorage(new UserContentSnapshot());
		private readonly UserContentManager manager;

		public UserContentTests()
		{
			var container = new UserContextContainer();
			container.CreateNewUserContext(new UserProfile { UserName = "u" }, new Book { Id = Guid.NewGuid(), BookVersion = Version }, storage);
			// The manager gets the context through the container's delegate rather than as a fixed
			// object. The second argument is null.
			manager = new UserContentManager(container.GetCurrentUserContext, null);
		}

		private static Annotation Note(Guid id, int minutes, string text = "t", bool deleted = false)
		{
			return new Annotation { Id = id, BookVersion = Version, Modified = T0.AddMinutes(minutes), Text = text, IsDeleted = deleted };
		}

		private static string Report(UserContentDiff diff)
		{
			// Categories always appear in this order: new, modified, deleted, newBookmark,
			// deletedBookmark.
			return string.Join(",", new[] { diff.NewReadingUserAnnotations.Any() ? "new" : null, diff.ModifiedAnnotations.Any() ? "modified" : null,
				diff.DeletedAnnotations.Any() ? "deleted" : null, diff.NewBookmarks.Any() ? "newBookmark" : null,
				diff.DeletedBookmarks.Any() ? "deletedBookmark" : null }.Where(x => x != null));
		}

		[Fact]
		public void NewAnnotationIsPendingForTheOpenVersionAndReportedOnce()
		{
			// The annotation is added with BookVersion 9, yet it is queued under version 2, the
			// open book's version. The second diff is empty because the manager remembers what it
			// has already reported.
			manager.AddAnnotation(new Annotation { Id = Guid.NewGuid(), BookVersion = 9, Modified = T0 });

			Assert.Equal(Version, storage.GetUserContentSnapshot(Version).PendingReadingUserAnnotations.Single().BookVersion);
			Assert.Equal("new", Report(manager.GetUserContentUpdate()));
			Assert.Equal("", Report(manager.GetUserContentUpdate()));
		}

		[Theory]
		[InlineData(1, false, "modified")]
		[InlineData(0, false, "")] // an edit without a later Modified time goes unreported
		[InlineData(1, true, "deleted")]
		public void ReportedAnnotationChangesNeedALaterModifiedTime(int minutesLater, bool deleted, string expected)
		{
			Guid id = Guid.NewGuid();
			manager.AddAnnotation(Note(id, 0));
			// This first update reports the annotation as new, so the update below can only show
			// up as modified or deleted.
			manager.GetUserContentUpdate();

			// A time one minute later is reported as modified, or as deleted when the IsDeleted
			// flag is set. The same Modified time is not reported at all.
			manager.UpdateAnnotation(Note(id, minutesLater, "changed", deleted));

			Assert.Equal(expected, Report(manager.GetUserContentUpdate()));
		}

		[Fact]
		public void DeletingAnUnreportedAnnotationIsNotReported()
		{
			// Deleting an id the manager never reported yields no diff entry, but the storage
			// still gains one pending annotation change.
			manager.DeleteAnnotation(Guid.NewGuid());

			Assert.Equal("", Report(manager.GetUserContentUpdate()));
			Assert.Single(storage.GetUserContentSnapshot(Version).PendingReadingUserAnnotations);
		}

		[Fact]
		public void DeletedBookmarkIsReportedOnEveryDiffAndNeverAsNew()
		{
			Guid id = Guid.NewGuid();
			manager.AddBookmark(new Bookmark { Id = id, Created = T0 });
			Assert.Equal("newBookmark", Report(manager.GetUserContentUpdate()));

			// Unlike new items, the deleted bookmark is not marked as reported, so it appears
			// again in each later diff.
			manager.DeleteBookmark(id);

			Assert.Equal("deletedBookmark", Report(manager.GetUserContentUpdate()));
			Assert.Equal("deletedBookmark", Report(manager.GetUserContentUpdate()));
		}

		[Fact]
		public void ClearedProvidedStateReportsEverythingAgain()
		{
			manager.AddAnnotation(Note(Guid.NewGuid(), 0));
			manager.AddBookmark(new Bookmark { Id = Guid.NewGuid() });
			manager.GetUserContentUpdate();

			// Clearing what the manager has reported makes both items count as new again.
			manager.ClearProvidedContentState();

			Assert.Equal("new,newBookmark", Report(manager.GetUserContentUpdate()));
		}

		[Theory]
		[InlineData(-1, false)]
		[InlineData(0, false)] // equal times count as synced
		[InlineData(1, true)] // a newer local edit survives the server copy
		public void ServerCopyEndsAPendingAnnotationUnlessThePendingEditIsNewer(int pendingMinutes, bool stillPending)
		{
			Guid id = Guid.NewGuid();
			// The pending edit is at T0 + pendingMinutes and the server copy is at T0. The pending
			// edit is kept only when it is strictly newer. The sync timestamp is always set to the
			// passed T0 + 1 day.
			storage.AddPendingAnnotationChange(Note(id, pendingMinutes, "local"));

			storage.AddPersistedAnnotations(new[] { Note(id, 0, "server") }, new Annotation[0], new Annotation[0], T0.AddDays(1));

			UserContentSnapshot snapshot = storage.GetUserContentSnapshot(Version);
			Assert.Equal(stillPending, snapshot.PendingReadingUserAnnotations.Any());
			Assert.Equal(T0.AddDays(1), snapshot.LastAnnotationsServerSyncTimestamp);
		}

		[Fact]
		public void ServerCopyAlwaysEndsAPendingBookmark()
		{
			Guid id = Guid.NewGuid();
			// The pending bookmark is a day newer than the server copy, yet the server copy still
			// replaces it and its text wins.
			storage.AddPendingBookmarkChange(new Bookmark { Id = id, BookVersion = Version, Created = T0.AddDays(1), Text = "local" });

			storage.AddPersistedBookmarks(new[] { new Bookmark { Id = id, BookVersion = Version, Created = T0, Text = "server" } }, T0);

			UserContentSnapshot snapshot = storage.GetUserContentSnapshot(Version);
			Assert.Empty(snapshot.PendingReadingUserBookmarks);
			Assert.Equal("server", snapshot.PersistedReadingUserBookmarks.Single().Text);
		}

		[Theory]
		[InlineData(0, true)]
		[InlineData(1, false)] // edited again after sending: the newer edit stays queued
		public void SentAnnotationLeavesTheQueueOnlyIfNotEditedSince(int editedMinutesLater, bool removed)
		{
			Guid id = Guid.NewGuid();
			storage.AddPendingAnnotationChange(Note(id, 0));
			// Two pending edits share the id. Removing with T0 succeeds only when the latest one
			// is also at T0; an edit one minute later stays queued and the call returns false.
			storage.AddPendingAnnotationChange(Note(id, editedMinutesLater));

			Assert.Equal(removed, storage.TryRemovePendingAnnotationChange(id, Version, T0));
			Assert.Equal(!removed, storage.GetUserContentSnapshot(Version).PendingReadingUserAnnotations.Any());
		}

		[Fact]
		public void LatestPendingEditReplacesEarlierOnesAndWinsOverThePersistedCopy()
		{
			Guid id = Guid.NewGuid();
			// The persisted copy is at 0 minutes, with pending edits at 1 and then 2. Only one
			// annotation is returned for the id, and it carries the latest pending text.
			storage.AddPersistedAnnotations(new[] { Note(id, 0, "server") }, new Annotation[0], new Annotation[0], T0);
			storage.AddPendingAnnotationChange(Note(id, 1, "first"));
			storage.AddPendingAnnotationChange(Note(id, 2, "second"));

			Assert.Equal("second", storage.GetUserContentSnapshot(Version).AllReadingUserAnnotations.Single().Text);
		}
	}
}
