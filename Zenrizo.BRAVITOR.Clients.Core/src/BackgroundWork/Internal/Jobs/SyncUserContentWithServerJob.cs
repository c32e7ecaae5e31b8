/*
 * Pushes the user's pending annotation and bookmark changes to the server, then pulls the server's
 * newer ones into the in-memory user content storage. RunAsync goes ahead only when the user
 * context is complete and the connection manager reports a server login.
 * SyncUserContentWithServerAsync takes one snapshot of the storage and uploads its pending
 * annotations, then its pending bookmarks, with at most MaxParallelRequests saves in flight. Each
 * item's outcome is recorded in a SendObjectsBatchToServerResult, and HandleSendingResults logs
 * the failures and drops refused changes. It then downloads annotations and bookmarks newer than
 * the snapshot's last sync timestamps and adds any returned window to the storage.
 */
using Zenrizo.BRAVITOR.Clients.Core.BkhUtilities.Internal;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core.Concurrent;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    /// <summary>
    /// Keeps no per-run state in fields: each RunAsync call builds its own snapshot, semaphores and
    /// result collections, so runs share only the injected services and the user context.
    /// </summary>
    internal class SyncUserContentWithServerJob : IJob
    {
        /// <summary>
        /// Caps concurrent saves within one item type; with 25 pending annotations, 10 start at
        /// once and the 11th waits until one finishes. Annotations finish before bookmarks start,
        /// so at most 10 saves are ever in flight in total.
        /// </summary>
        private const int MaxParallelRequests = 10;

        private readonly ILogger logger;
        private readonly IOnlineAnnotationProvider onlineAnnotationProvider;
        private readonly IOnlineBookmarkProvider onlineBookmarkProvider;

        private readonly IServerConnectionStateManager serverConnectionStateManager;

        private readonly UserContext userContext;

        public SyncUserContentWithServerJob(UserContext userContext,
            IOnlineBookmarkProvider onlineBookmarkProvider, IOnlineAnnotationProvider onlineAnnotationProvider,
            IServerConnectionStateManager serverConnectionStateManager,
            ILogger logger)
        {
            this.userContext = userContext;

            this.onlineBookmarkProvider = onlineBookmarkProvider;
            this.onlineAnnotationProvider = onlineAnnotationProvider;

            this.serverConnectionStateManager = serverConnectionStateManager;

            this.logger = logger;
        }

        public async Task RunAsync()
        {
            // Both conditions are read once at the start; if either is false the run does nothing
            // and pending changes stay in storage.
            if (userContext.IsComplete && serverConnectionStateManager.LoggedInToServer)
                await SyncUserContentWithServerAsync().ConfigureAwait(false);
        }

        private void AddNewAnnotationsToMemoryStorage(UserBookAnnotationsTimeWindow newAnnotations)
        {
            // The three annotation groups and the window's UntilServerTimeStamp go to the storage
            // in a single call.
            userContext.UserContentStorage.AddPersistedAnnotations(newAnnotations.ReadingUserAnnotations,
                newAnnotations.TrainerPublicAnnotations, newAnnotations.ClassmatesPublicAnnotations,
                newAnnotations.UntilServerTimeStamp);
        }

        private void AddNewBookmarksToMemoryStorage(UserBookBookmarksTimeWindow newBookmarks)
        {
            userContext.UserContentStorage.AddPersistedBookmarks(newBookmarks.ReadingUserBookmarks,
                newBookmarks.UntilServerTimeStamp);
        }

        /// <summary>
        /// A provider exception here is not caught anywhere in this class, so it ends the whole
        /// run, unlike send failures, which are caught per item.
        /// </summary>
        private async Task<UserBookAnnotationsTimeWindow> GetNewAnnotationsFromServerAsync(Guid currentBookId,
            DateTime lastAnnotationsServerSyncTimestamp)
        {
            UserBookAnnotationsTimeWindow newAnnotations =
                await
                    onlineAnnotationProvider.GetAnnotationsAsync(currentBookId, lastAnnotationsServerSyncTimestamp)
                        .ConfigureAwait(false);
            return newAnnotations;
        }

        private async Task<UserBookBookmarksTimeWindow> GetNewBookmarksFromServerAsync(Guid currentBookId,
            DateTime lastBookmarksServerSyncTimestamp)
        {
            UserBookBookmarksTimeWindow newBookmarks =
                await
                    onlineBookmarkProvider.GetBookmarksAsync(currentBookId, lastBookmarksServerSyncTimestamp)
                        .ConfigureAwait(false);
            return newBookmarks;
        }

        /// <summary>
        /// Acts only on failed sends; Ok items are left alone. UnknownError items are only logged
        /// and not removed from pending changes, while NotAcceptableData items are logged as errors
        /// and removed, so a refused change is not sent again.
        /// </summary>
        private void HandleSendingResults(
            SendObjectsBatchToServerResult<Annotation> annotationResults,
            SendObjectsBatchToServerResult<Bookmark> bookmarkResults)
        {
            foreach (
                Annotation annotation in
                    annotationResults.GetObjectsBySendingResult(SendObjectsBatchToServerResult<Annotation>.SendingResult
                        .UnknownError))
            {
                logger.InfoFormat(
                    "Could not send annotation to server. Id '{0}', BookVersion '{1}', Created '{2}', Modified '{3}', IsDeleted '{4}'",
                    annotation.Id, annotation.BookVersion, annotation.Created, annotation.Modified, annotation.IsDeleted);
            }

            foreach (
                Annotation annotation in
                    annotationResults.GetObjectsBySendingResult(SendObjectsBatchToServerResult<Annotation>.SendingResult
                        .NotAcceptableData))
            {
                logger.Error(new RefusedAnnotionOrBookmarkException(annotation.Id, annotation.BookVersion,
                    annotation.Created, annotation.Modified, annotation.IsDeleted));
                // The removal key includes the snapshot's Modified value as well as the id and
                // book version.
                userContext.UserContentStorage.TryRemovePendingAnnotationChange(annotation.Id,
                    annotation.BookVersion, annotation.Modified);
            }

            foreach (
                Bookmark bookmark in
                    bookmarkResults.GetObjectsBySendingResult(SendObjectsBatchToServerResult<Bookmark>.SendingResult
                        .UnknownError))
            {
                logger.InfoFormat(
                    "Could not send bookmark to server. Id '{0}', BookVersion '{1}', Created '{2}', IsDeleted '{3}'",
                    bookmark.Id, bookmark.BookVersion, bookmark.Created, bookmark.IsDeleted);
            }

            foreach (
                Bookmark bookmark in
                    bookmarkResults.GetObjectsBySendingResult(SendObjectsBatchToServerResult<Bookmark>.SendingResult
                        .NotAcceptableData))
            {
                logger.Error(new RefusedAnnotionOrBookmarkException(bookmark.Id, bookmark.BookVersion,
                    bookmark.Created, bookmark.Created, bookmark.IsDeleted));
                // Bookmarks carry no Modified value, so the removal key is only the id and book
                // version.
                userContext.UserContentStorage.TryRemovePendingBookmarkChange(bookmark.Id, bookmark.BookVersion);
            }
        }

        //Send pending annotations in parallel (up to 'numberOfParallelOperations' annotations), continue as soon as the last annotation has been sent
        private async Task<SendObjectsBatchToServerResult<Annotation>> SendPendingAnnotationsInParallelToServerAsync(
            UserContentSnapshot currentUserContentSnapshot, Guid currentBookId, int numberOfParallelOperations)
        {
            // The semaphore starts with numberOfParallelOperations slots; the loop takes one
            // before starting each task and the task returns it in finally, so at most that many
            // saves run at once, whatever their outcome.
            var throttler = new SemaphoreSlim(initialCount: numberOfParallelOperations);
            var tasks = new List<Task>();

            // This one instance is shared by all send tasks, which add to it concurrently.
            SendObjectsBatchToServerResult<Annotation> result = new SendObjectsBatchToServerResult<Annotation>();

            foreach (
                Annotation currentAnnotation in currentUserContentSnapshot.PendingReadingUserAnnotations)
            {
                // Awaiting here pauses the enumeration itself, so tasks are created only as slots
                // free up.
                await throttler.WaitAsync();

                // The lambda captures this local, so each task sends its own annotation.
                Annotation privateCurrentAnnotation = currentAnnotation;

                tasks.Add(Task.Run(async () =>
                {
                    // RequestNotAcceptableException is caught before the general Exception, so a
                    // server refusal becomes NotAcceptableData rather than UnknownError. No
                    // exception leaves the task, so WhenAll does not throw for send failures.
                    try
                    {
                        await onlineAnnotationProvider.SaveAnnotationAsync(privateCurrentAnnotation, currentBookId);
                        result.AddResult(privateCurrentAnnotation, SendObjectsBatchToServerResult<Annotation>.SendingResult.Ok);
                    }
                    catch (RequestNotAcceptableException)
                    {
                        result.AddResult(privateCurrentAnnotation, SendObjectsBatchToServerResult<Annotation>.SendingResult.NotAcceptableData);
                    }
                    catch (Exception)
                    {
                        result.AddResult(privateCurrentAnnotation, SendObjectsBatchToServerResult<Annotation>.SendingResult.UnknownError);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                }));
            }

            // Waits for the tasks still in flight; afterwards each pending annotation in the
            // snapshot has an entry in result.
            await Task.WhenAll(tasks);

            return result;
        }

        //Send pending bookmarks in parallel (up to 'numberOfParallelOperations' bookmarks), continue as soon as the last bookmark has been sent
        private async Task<SendObjectsBatchToServerResult<Bookmark>> SendPendingBookmarksInBatchesToServerAsync(
            UserContentSnapshot currentUserContentSnapshot, Guid currentBookId, int numberOfParallelOperations)
        {
            // Works the same throttled way as the annotation method, so despite the name it sends
            // bookmarks one request each, in parallel, not in batches.
            var throttler = new SemaphoreSlim(initialCount: numberOfParallelOperations);
            var tasks = new List<Task>();

            SendObjectsBatchToServerResult<Bookmark> result = new SendObjectsBatchToServerResult<Bookmark>();

            foreach (
                Bookmark currentBookmark in currentUserContentSnapshot.PendingReadingUserBookmarks)
            {
                await throttler.WaitAsync();

                Bookmark privateCurrentBookmark = currentBookmark;

                tasks.Add(Task.Run(async () =>
                {
                    try
                    {
                        await onlineBookmarkProvider.SaveBookmarkAsync(privateCurrentBookmark, currentBookId);
                        result.AddResult(privateCurrentBookmark, SendObjectsBatchToServerResult<Bookmark>.SendingResult.Ok);
                    }
                    catch (RequestNotAcceptableException)
                    {
                        result.AddResult(privateCurrentBookmark, SendObjectsBatchToServerResult<Bookmark>.SendingResult.NotAcceptableData);
                    }
                    catch (Exception)
                    {
                        result.AddResult(privateCurrentBookmark, SendObjectsBatchToServerResult<Bookmark>.SendingResult.UnknownError);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                }));
            }

            await Task.WhenAll(tasks);

            return result;
        }

        //Sends the pending changes, then fetches the new annotations and bookmarks that have been saved on the server 
        //since the last sync 
        private async Task SyncUserContentWithServerAsync()
        {
            // The book id and snapshot are read once. Changes made to storage while the run is in
            // progress are not sent this time, and the fetches use the timestamps captured here.
            Guid currentBookId = userContext.Book.Id;
            UserContentSnapshot currentUserContentSnapshot =
                userContext.UserContentStorage.GetUserContentSnapshotForAllVersions();

            SendObjectsBatchToServerResult<Annotation> annotationResult =
                await SendPendingAnnotationsInParallelToServerAsync(currentUserContentSnapshot, currentBookId,
                    MaxParallelRequests).ConfigureAwait(false);
                            
            // Starts only after every annotation send has finished, so the two item types never
            // compete for the request cap.
            SendObjectsBatchToServerResult<Bookmark> bookmarkResult =
                await SendPendingBookmarksInBatchesToServerAsync(currentUserContentSnapshot, currentBookId,
                    MaxParallelRequests).ConfigureAwait(false);

            // Results are handled before fetching, so refused changes leave pending storage before
            // new server data is added.
            HandleSendingResults(annotationResult, bookmarkResult);

            UserBookAnnotationsTimeWindow newAnnotations =
                await
                    GetNewAnnotationsFromServerAsync(currentBookId,
                        currentUserContentSnapshot.LastAnnotationsServerSyncTimestamp).ConfigureAwait(false);

            // A null window is skipped, leaving annotation storage untouched for this run.
            if (newAnnotations != null)
                AddNewAnnotationsToMemoryStorage(newAnnotations);

            UserBookBookmarksTimeWindow newBookmarks =
                await
                    GetNewBookmarksFromServerAsync(currentBookId,
                        currentUserContentSnapshot.LastBookmarksServerSyncTimestamp).ConfigureAwait(false);
            // A null bookmarks window is skipped the same way.
            if (newBookmarks != null)
                AddNewBookmarksToMemoryStorage(newBookmarks);
        }

        /// <summary>
        /// Thread-safe collector of per-item send outcomes, filled concurrently by the send tasks
        /// and read once they have all finished.
        /// </summary>
        internal class SendObjectsBatchToServerResult<T>
        {
            /// <summary>
            /// Ok means the save call returned normally, NotAcceptableData means the server refused
            /// the item, and UnknownError covers any other exception.
            /// </summary>
            public enum SendingResult {Ok, UnknownError, NotAcceptableData}
    
            /// <summary>
            /// A concurrent list, because several tasks call AddResult at the same time.
            /// </summary>
            readonly ConcurrentList<Tuple<T, SendingResult>> data;

            public SendObjectsBatchToServerResult()
            {
                data = new ConcurrentList<Tuple<T, SendingResult>>();
            }

            /// <summary>
            /// Keeps duplicates: adding the same object twice yields two entries, and both come
            /// back from GetObjectsBySendingResult.
            /// </summary>
            public void AddResult(T sentObject, SendingResult sendingResult)
            {
                data.Add(new Tuple<T, SendingResult>(sentObject, sendingResult));
            }

            /// <summary>
            /// Filters a ToArray copy of the list; it is called only after WhenAll, so no additions
            /// race with it. Order follows the order in which tasks recorded results, not snapshot
            /// order, and an outcome with no items gives an empty array.
            /// </summary>
            public T[] GetObjectsBySendingResult(SendingResult sendingResult)
            {
                return data.ToArray()
                    .Where(x => x.Item2 == sendingResult)
                    .Select(x => x.Item1)
                    .ToArray();
            }
        }
    }
}
