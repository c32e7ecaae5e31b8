/*
 * Exercises the user context coordinator, with the test class itself standing in for the book
 * preparer, the per-book content storage and the access-time saver, so each test steers storage
 * outcomes through its own fields. The constructor builds the coordinator over a fresh container
 * and counts every UserContextChanged event in changes. Saving replaces the snapshot in stored, or
 * throws when failSaving is set. Loading returns that snapshot only for bookId. Tests log in, open
 * a book, then check the container's current context, the change count and what reached storage.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Clients.Tests
{
	public class UserContextTests : IBookPreparator, IUserBookSpecificDataStorage<UserContentSnapshot>, IBookAccessTimesSaver
	{
		private readonly UserContextContainer container = new UserContextContainer();
		private readonly UserContextChangeCoordinator coordinator;
		private readonly Guid bookId = Guid.NewGuid();
		private UserContentSnapshot stored;
		private bool failSaving;
		private int changes;
		private Guid? accessTimeBook;

		public UserContextTests()
		{
			coordinator = new UserContextChangeCoordinator(container, this, this, this);
			coordinator.UserContextChanged += (sender, args) => changes++;
		}

		public Task<BookOpeningResult> PrepareBookAsync(string userName, Stream bookFileStream, IProgress<int> progress) => throw new NotSupportedException();

		public Task<BookOpeningResult> PrepareBookAsync(string userName, Guid id, short version) =>
			Task.FromResult(new BookOpeningResult { Version = version, Book = new Book { Id = id, BookVersion = version } });

		/// <summary>
		/// Returns the saved snapshot only for bookId and null for any other id, so a load for an
		/// unknown book yields no content.
		/// </summary>
		public Task<UserContentSnapshot> LoadAsync(string userName, Guid id) => Task.FromResult(id == bookId ? stored : null);

		public Task RemoveAsync(string userName, Guid id) => Task.CompletedTask;

		/// <summary>
		/// Records the id of the book in the current context, or null when no book is set; the
		/// first test expects bookId here after opening.
		/// </summary>
		public Task StoreCurrentBookAccessTimeAsync() => Task.FromResult(accessTimeBook = container.GetCurrentUserContext().Book?.Id);

		/// <summary>
		/// When failSaving is set, the throw happens while the call is made, before any task
		/// exists, so stored keeps its last value.
		/// </summary>
		public Task SaveAsync(string userName, Guid id, UserContentSnapshot data) => failSaving ? throw new IOException("disk full") : Task.FromResult(stored = data);

		[Fact]
		public async Task LoginThenBookOpeningCompletesTheContextWithTheStoredContent()
		{
			// The bookmark's version 3 matches the version the book is opened with below and the
			// version the snapshot is read back for.
			stored = new UserContentSnapshot { PersistedReadingUserBookmarks = new[] { new Bookmark { Id = Guid.NewGuid(), BookVersion = 3 } } };

			coordinator.LoginNewUser(new UserProfile { UserName = "u" });
			Assert.True(container.GetCurrentUserContext().IsLoggedInUser);
			Assert.False(container.GetCurrentUserContext().IsComplete);

			await Wait.Within(coordinator.OpenOrChangeBookAsync(bookId, 3, null));

			var context = container.GetCurrentUserContext();
			Assert.True(context.IsComplete);
			Assert.Equal((bookId, "u"), (context.Book.Id, context.User.UserName));
			Assert.Single(context.UserContentStorage.GetUserContentSnapshot(3).PersistedReadingUserBookmarks);
			// One event for the login and one for the book opening give 2.
			Assert.Equal(2, changes);
			Assert.Equal(bookId, accessTimeBook);
		}

		[Fact]
		public async Task LeavingSavesTheOpenBooksContentThenRemovesTheContext()
		{
			coordinator.LoginNewUser(new UserProfile { UserName = "u" });
			await Wait.Within(coordinator.OpenOrChangeBookAsync(bookId, 3, null));
			container.GetCurrentUserContext().UserContentStorage.AddPendingBookmarkChange(new Bookmark { Id = Guid.NewGuid(), BookVersion = 3 });

			await Wait.Within(coordinator.PersistAndRemoveCurrentUserContextAsync(null));

			Assert.Single(stored.PendingReadingUserBookmarks);
			Assert.False(container.GetCurrentUserContext().IsLoggedInUser);
			// Login, opening and removal each raised one event, giving 3.
			Assert.Equal(3, changes);
		}

		[Fact]
		public async Task FailedSavingKeepsTheContext()
		{
			coordinator.LoginNewUser(new UserProfile { UserName = "u" });
			await Wait.Within(coordinator.OpenOrChangeBookAsync(bookId, 3, null));
			failSaving = true;

			await Assert.ThrowsAsync<PersistingUserContextFailedException>(() => Wait.Within(coordinator.PersistAndRemoveCurrentUserContextAsync(null)));

			// Saving threw, so the container still holds the complete context rather than a
			// logged-out one.
			Assert.True(container.GetCurrentUserContext().IsComplete);
		}

		[Fact]
		public void LoginWithoutAProfileFails()
		{
			// A null profile throws before any context is set, so the user stays logged out.
			Assert.Throws<ArgumentNullException>(() => coordinator.LoginNewUser(null));
			Assert.False(container.GetCurrentUserContext().IsLoggedInUser);
		}
	}
}
