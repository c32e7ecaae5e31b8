using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
	/// <summary>
	/// Implementation of the IUserContentManager.
	/// </summary>
	internal class UserContentManager : IUserContentManager
	{
		/// <summary>
		/// Holds the Modified time last reported for each annotation id; it is the only baseline
		/// deciding New, Modified or Deleted in the next diff.
		/// </summary>
		private readonly IDictionary<Guid, DateTime> annotationsModifiedDateTimesFromLastContentDiff;
		private readonly IBackgroundJobRunner backgroundJobRunner;
		/// <summary>
		/// Ids of bookmarks already reported; bookmarks are only tracked as present or absent,
		/// never as modified.
		/// </summary>
		private readonly ISet<Guid> bookmarksFromLastContentDiff;

		private readonly Func<UserContext> userContextFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="UserContentManager"/> class.
		/// </summary>
		public UserContentManager(Func<UserContext> userContextFactory, IBackgroundJobRunner backgroundJobRunner)
		{
			this.userContextFactory = userContextFactory;
			this.backgroundJobRunner = backgroundJobRunner;

			this.annotationsModifiedDateTimesFromLastContentDiff = new Dictionary<Guid, DateTime>();
			this.bookmarksFromLastContentDiff = new HashSet<Guid>();
		}

		/// <summary>
		/// The factory is called on every access, so two reads of this property within one method
		/// can return different contexts.
		/// </summary>
		private UserContext UserContext => this.userContextFactory();

		/// <summary>
		/// Adds an annotation.
		/// </summary>
		public void AddAnnotation(Annotation annotation)
		{
			UserContext context = this.UserContext;
			annotation.BookVersion = context.Book.BookVersion;

			context.UserContentStorage.AddPendingAnnotationChange(annotation);
		}

		/// <summary>
		/// Adds a bookmark.
		/// </summary>
		public void AddBookmark(Bookmark bookmark)
		{
			UserContext context = this.UserContext;
			bookmark.BookVersion = context.Book.BookVersion;

			context.UserContentStorage.AddPendingBookmarkChange(bookmark);
		}

		/// <summary>
		/// Clean the provided set of user content to allow cases where the provider dissapears (eg. logout)
		/// </summary>
		public void ClearProvidedContentState()
		{
			// After this both baselines are empty, so the next diff reports every non-deleted
			// annotation and every non-deleted bookmark as new again, while deleted bookmarks are
			// still reported as deleted.
			this.annotationsModifiedDateTimesFromLastContentDiff.Clear();
			this.bookmarksFromLastContentDiff.Clear();
		}

		/// <summary>
		/// Deletes an annotation.
		/// </summary>
		public void DeleteAnnotation(Guid annotationId)
		{
			UserContext context = this.UserContext;
			// A delete is stored as a pending change with only the id, the book version and the
			// flags set; both timestamps are taken at the moment of the delete.
			context.UserContentStorage.AddPendingAnnotationChange(new Annotation
			{
				Id = annotationId,
				BookVersion = context.Book.BookVersion,
				Modified = DateTime.UtcNow,
				Created = DateTime.UtcNow,
				IsDeleted = true,
			});
		}

		/// <summary>
		/// Deletes a bookmark.
		/// </summary>
		public void DeleteBookmark(Guid bookmarkId)
		{
			UserContext context = this.UserContext;
			// No Modified time is set on a deleted bookmark, because the bookmark diff looks only
			// at IsDeleted and the id.
			context.UserContentStorage.AddPendingBookmarkChange(new Bookmark
			{
				Id = bookmarkId,
				BookVersion = context.Book.BookVersion,
				Created = DateTime.UtcNow,
				IsDeleted = true,
			});
		}

		/// <summary>
		/// Forces saving all pending changes to annotations and bookmarks in the database.
		/// NOTE that it should be used only in situations like when closing the app in which
		/// waiting for saving changes is important. In most situations you should not use this method.
		/// </summary>
		public async Task ForceSavingAsync()
		{
			await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(SaveUserContentJob));
		}

		/// <summary>
		/// Gets an up-to-date version of all user content.
		/// </summary>
		public UserContentDiff GetUserContentUpdate()
		{
			// BookVersion does not need to be included here because it is not syncronized in the backend.
			// All content is always synchronized for all book versions of the currently opened book.
			UserContentDiff result = this.CreateUserContentDiff(this.UserContext.Book.BookVersion);
			return result;
		}

		/// <summary>
		/// Updates an annotation.
		/// </summary>
		public void UpdateAnnotation(Annotation annotation)
		{
			UserContext context = this.UserContext;
			annotation.BookVersion = context.Book.BookVersion;

			context.UserContentStorage.AddPendingAnnotationChange(annotation);
		}

		private void CheckAnnotationForChanges(Annotation annotation,
			ICollection<Annotation> newItemCollection, ICollection<Annotation> modifiedItemCollection, ICollection<Annotation> deletedItemCollection)
		{
			// Detect annotations change cases: When the current annotation has been modified compared with the previous values.
			// This behavior is imprecise because it does not detect changes to the annotation anchors which didn't also update the modified date time.
			// The resulting behavior of this bug wouldn't be catastrophic, though, it's just an optimization not to synchronize the same stuff over and over again,
			ObjectUpdateState state;
			DateTime previousModificationTime;
			// An annotation with a known id is compared by time only, so an edit that leaves
			// Modified unchanged is reported as unchanged.
			if (this.annotationsModifiedDateTimesFromLastContentDiff.TryGetValue(annotation.Id, out previousModificationTime))
			{
				if (previousModificationTime < annotation.Modified)
				{
					state = annotation.IsDeleted ? ObjectUpdateState.Deleted : ObjectUpdateState.Modified;
				}
				else
				{
					state = ObjectUpdateState.Unchanged;
				}
			}
			else
			{
				// We don't report annotations sent to the server that are tagged as deleted.
				if (annotation.IsDeleted)
				{
					// A deleted annotation that was never reported is dropped without being added
					// to the baseline, so it stays unreported in later diffs as well.
					return;
				}

				state = ObjectUpdateState.New;
			}

			switch (state)
			{
				case ObjectUpdateState.New:
					newItemCollection.Add(annotation);
					// Each reported state records the new Modified time, so the same change is not
					// reported again in the next diff.
					this.annotationsModifiedDateTimesFromLastContentDiff[annotation.Id] = annotation.Modified;
					break;
				case ObjectUpdateState.Modified:
					modifiedItemCollection.Add(annotation);
					this.annotationsModifiedDateTimesFromLastContentDiff[annotation.Id] = annotation.Modified;
					break;
				case ObjectUpdateState.Deleted:
					deletedItemCollection.Add(annotation);
					this.annotationsModifiedDateTimesFromLastContentDiff[annotation.Id] = annotation.Modified;
					break;
				case ObjectUpdateState.Unchanged:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Creates a version of changes for the user content of the specified book version.
		/// </summary>
		/// <param name="bookVersion">Version of the book.</param>
		/// <returns>Differences since the last time</returns>
		private UserContentDiff CreateUserContentDiff(short bookVersion)
		{
			// Returns an empty diff and leaves both baselines unchanged, so any change is reported
			// once the context becomes complete.
			if (!this.UserContext.IsComplete)
			{
				return new UserContentDiff(); // Nothing has changed
			}

			UserContentSnapshot userContentSnapshot = this.UserContext.UserContentStorage.GetUserContentSnapshot(bookVersion);

			// Sets are used so that an annotation object added twice is only reported once.
			var annotationsModified = new HashSet<Annotation>();
			var annotationsNewReading = new HashSet<Annotation>();
			var annotationsNewTrainer = new HashSet<Annotation>();
			var annotationsNewClassmates = new HashSet<Annotation>();
			var annotationsDeleted = new HashSet<Annotation>();
			var newBookmarks = new HashSet<Bookmark>();
			var deletedBookmarks = new HashSet<Bookmark>();

			#region Find changed Annotations, create a new annotation diff

			foreach (Annotation annotation in userContentSnapshot.AllReadingUserAnnotations)
			{
				this.CheckAnnotationForChanges(annotation, annotationsNewReading, annotationsModified, annotationsDeleted);
			}
			// Trainer and classmate annotations share the modified and deleted sets with the
			// reader's own annotations; only new items are kept apart by source.
			foreach (Annotation annotation in userContentSnapshot.PersistedTrainerAnnotations)
			{
				this.CheckAnnotationForChanges(annotation, annotationsNewTrainer, annotationsModified, annotationsDeleted);
			}
			foreach (Annotation annotation in userContentSnapshot.PersistedClassmatesAnnotations)
			{
				this.CheckAnnotationForChanges(annotation, annotationsNewClassmates, annotationsModified, annotationsDeleted);
			}
			#endregion

			#region Find changed Bookmarks, create a new bookmarks diff and keep a copy of them

			foreach (Bookmark bookmark in userContentSnapshot.AllReadingUserBookmarks)
			{
				// A deleted bookmark is reported as deleted on every diff, since its id is added
				// to the baseline but never checked before this point.
				if (bookmark.IsDeleted)
				{
					deletedBookmarks.Add(bookmark);
					this.bookmarksFromLastContentDiff.Add(bookmark.Id);
				}

				// Because of the add above, a deleted bookmark is never also reported as new.
				if (!this.bookmarksFromLastContentDiff.Contains(bookmark.Id))
				{
					newBookmarks.Add(bookmark);
					this.bookmarksFromLastContentDiff.Add(bookmark.Id);
				}
			}
			#endregion

			return new UserContentDiff
			{
				NewReadingUserAnnotations = annotationsNewReading,
				NewTrainerUserAnnotations = annotationsNewTrainer,
				NewClassmateAnnotations = annotationsNewClassmates,
				ModifiedAnnotations = annotationsModified,
				DeletedAnnotations = annotationsDeleted,
				DeletedBookmarks = deletedBookmarks,
				NewBookmarks = newBookmarks,
			};
		}

		private enum ObjectUpdateState
		{
			New,
			Modified,
			Deleted,
			Unchanged
		}
	}
}
