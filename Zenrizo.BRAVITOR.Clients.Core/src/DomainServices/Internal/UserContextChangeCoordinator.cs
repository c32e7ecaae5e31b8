/*
 * Switches the single current user context held in UserContextContainer and raises
 * UserContextChanged after each switch. Both OpenOrChangeBookAsync overloads prepare the book
 * through IBookPreparator. ChangeBookAsync then saves the snapshot of the book being left and
 * loads the stored snapshot for the new book by user name and book id. It then replaces the
 * context, records the access time and reports the end of the workflow. Saving happens only for a
 * complete context. A failed save is rethrown as PersistingUserContextFailedException before the
 * context is touched.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Messages;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    /// <summary>
    /// Creates, replaces and removes the current user context: a login gives a context without a
    /// book, opening a book gives a complete one with the user content stored for that book, and
    /// leaving saves the user content of the open book first.
    /// </summary>
    internal class UserContextChangeCoordinator : IUserContextChangeCoordinator
    {
        private readonly IBookPreparator bookPreparator;
        private readonly UserContextContainer userContextContainer;
        /// <summary>
        /// Snapshots are keyed by user name and book id; what is saved is the snapshot covering all
        /// versions of a book.
        /// </summary>
        private readonly IUserBookSpecificDataStorage<UserContentSnapshot> userContentSnapshotStorage;
        private readonly IBookAccessTimesSaver bookAccessTimesSaver;

        public UserContextChangeCoordinator(UserContextContainer userContextContainer, IBookPreparator bookPreparator, IUserBookSpecificDataStorage<UserContentSnapshot> userContentSnapshotStorage, IBookAccessTimesSaver bookAccessTimesSaver)
        {
            this.bookAccessTimesSaver = bookAccessTimesSaver;
            this.userContextContainer = userContextContainer;
            this.bookPreparator = bookPreparator;
            this.userContentSnapshotStorage = userContentSnapshotStorage;
        }

        public event EventHandler UserContextChanged;

        /// <summary>
        /// Throws for a missing profile, so the login fails instead of leaving nobody logged in.
        /// </summary>
        public void LoginNewUser(UserProfile newCurrentUser)
        {
            if (newCurrentUser == null)
            {
                throw new ArgumentNullException(nameof(newCurrentUser));
            }

            // A null book gives a context without a book, and the empty snapshot starts the user
            // with no content; nothing is saved before the replacement here.
            this.userContextContainer.CreateNewUserContext(newCurrentUser, null, new UserContentMemoryStorage(new UserContentSnapshot()));
            this.UserContextChanged?.Invoke(this, EventArgs.Empty);
        }

        public async Task<BookOpeningResult> OpenOrChangeBookAsync(Stream fileStream, IProgress<ReaderBusyProgressInfo> progress)
        {
            // The matching OperationFinished for this workflow is reported at the end of
            // ChangeBookAsync.
            progress?.Report(new ReaderBusyProgressInfo { OperationStarted = ReaderBusyState.OpenBookWorkflow });
            // Needs a current context; its user is reused for the new context and as the key for
            // preparation and storage.
            UserProfile user = this.userContextContainer.GetCurrentUserContext().User;
            // Turns the preparator's integer percentages into progress infos. Progress<T> posts
            // each report to the synchronization context captured here, or to the thread pool if
            // there is none.
            var preparationProgress = new Progress<int>(percentage => progress?.Report(new ReaderBusyProgressInfo { ProgressPercentage = percentage }));
            BookOpeningResult result = await this.bookPreparator.PrepareBookAsync(user.UserName, fileStream, preparationProgress).ConfigureAwait(false);
            await this.ChangeBookAsync(user, result.Book, progress).ConfigureAwait(false);
            return result;
        }

        public async Task<BookOpeningResult> OpenOrChangeBookAsync(Guid bookId, short bookVersion, IProgress<ReaderBusyProgressInfo> progress)
        {
            progress?.Report(new ReaderBusyProgressInfo { OperationStarted = ReaderBusyState.OpenBookWorkflow });
            UserProfile user = this.userContextContainer.GetCurrentUserContext().User;
            // This overload passes no progress to preparation, so only the start and end of the
            // workflow are reported.
            BookOpeningResult result = await this.bookPreparator.PrepareBookAsync(user.UserName, bookId, bookVersion).ConfigureAwait(false);
            await this.ChangeBookAsync(user, result.Book, progress).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// If saving fails, the context stays in place and <see cref="PersistingUserContextFailedException"/> is thrown.
        /// </summary>
        public async Task PersistAndRemoveCurrentUserContextAsync(IProgress<ReaderBusyProgressInfo> progress)
        {
            // If the save throws, the next two lines do not run, so the context stays in place and
            // no event is raised.
            await this.PersistCurrentUserContentAsync(progress).ConfigureAwait(false);
            this.userContextContainer.RemoveCurrentUserContext();
            this.UserContextChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the content of the book being left, then puts in a context for the new book with
        /// the content stored for it, or an empty one.
        /// </summary>
        private async Task ChangeBookAsync(UserProfile user, Book book, IProgress<ReaderBusyProgressInfo> progress)
        {
            // The save must run before the new context replaces the old one, because
            // PersistCurrentUserContentAsync reads the current context to learn which user and
            // book to save.
            await this.PersistCurrentUserContentAsync(progress).ConfigureAwait(false);
            // A null snapshot is replaced by an empty one below.
            UserContentSnapshot snapshot = await this.userContentSnapshotStorage.LoadAsync(user.UserName, book.Id).ConfigureAwait(false);
            this.userContextContainer.CreateNewUserContext(user, book, new UserContentMemoryStorage(snapshot ?? new UserContentSnapshot()));
            // Runs after the new context is set and before listeners are told of the change.
            await this.bookAccessTimesSaver.StoreCurrentBookAccessTimeAsync().ConfigureAwait(false);
            this.UserContextChanged?.Invoke(this, EventArgs.Empty);
            progress?.Report(new ReaderBusyProgressInfo { OperationFinished = ReaderBusyState.OpenBookWorkflow });
        }

        private async Task PersistCurrentUserContentAsync(IProgress<ReaderBusyProgressInfo> progress)
        {
            UserContext context = this.userContextContainer.GetCurrentUserContext();
            // An incomplete context is skipped without any progress report.
            if (!context.IsComplete)
            {
                return;
            }

            progress?.Report(new ReaderBusyProgressInfo { OperationStarted = ReaderBusyState.SavingUserContentToDisc });
            try
            {
                // Saves under the user name and book id of the context being left.
                await this.userContentSnapshotStorage.SaveAsync(context.User.UserName, context.Book.Id, context.UserContentStorage.GetUserContentSnapshotForAllVersions()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while building the snapshot, is wrapped with
                // the original as inner exception; the SavingUserContentToDisc finish is then not
                // reported.
                throw new PersistingUserContextFailedException("Saving the user content of the current book failed.", ex);
            }
            progress?.Report(new ReaderBusyProgressInfo { OperationFinished = ReaderBusyState.SavingUserContentToDisc });
        }
    }
}
