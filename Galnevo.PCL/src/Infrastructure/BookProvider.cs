/*
 * Tracks book downloads on top of DownloadManager. It maps each bookshelf book id to the download
 * id the manager returns, and turns manager events into per-book progress and state events. A
 * book's file is named "<id>.bdb2" in the manager's output directory. State is derived on demand:
 * an existing file means Downloaded, a tracked id the manager still reports as active means
 * Downloading, and anything else means NotDownloaded. The two id maps are changed together under
 * one mutex, and state events are raised after that mutex is released, each one recomputing the
 * state through GetBookState.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Galnevo.PCL.Interfaces;

namespace Galnevo.PCL.Infrastructure
{
    public class BookProvider
    {
        /// <summary>
        /// Inverse of downloadIdToBookIdMap. Every add or remove in this class touches both maps,
        /// so a pair is present in both or in neither.
        /// </summary>
        private readonly Dictionary<string, int> bookIdToDownloadIdMap;

        private readonly Dictionary<int, string> downloadIdToBookIdMap;

        private readonly DownloadManager downloadManager;

        /// <summary>
        /// Held while the id maps are changed. Each user keeps a released flag so that the finally
        /// block frees the mutex only when the body did not.
        /// </summary>
        private readonly Mutex mapSyncMutes;

        /// <summary>
        /// Has no default handler, so the Trigger methods check for null before invoking it.
        /// </summary>
        private Action<string, float> _bookProgressChanged;

        private Action<string, BookState> _bookStateChanged;

        public BookProvider(DownloadManager downloadManager)
        {
            bookIdToDownloadIdMap = new Dictionary<string, int>();
            downloadIdToBookIdMap = new Dictionary<int, string>();

            mapSyncMutes = new Mutex();

            this.downloadManager = downloadManager;

            // Finished and failed downloads share one handler because it only drops the mapping.
            // The resulting state is then recomputed from whether the file exists.
            this.downloadManager.OnDownloadProgressChanged += HandleDownloadManagerOnDownloadProgressChanged;
            this.downloadManager.OnDownloadFinished +=
                HandleDownloadManagerOnDownloadFinishedOrFailed;
            this.downloadManager.OnDownloadFailed +=
                HandleDownloadManagerOnDownloadFinishedOrFailed;
        }

        public event Action<string, float> BookProgressChanged
        {
            add { _bookProgressChanged += value; }
            remove { _bookProgressChanged -= value; }
        }

        public event Action<string, BookState> BookStateChanged
        {
            add { _bookStateChanged += value; }
            remove { _bookStateChanged -= value; }
        }

        /// <summary>
        /// Example: id "42" gives Path.Combine(OutputDirectoryPath, "42.bdb2"). StartDownload,
        /// RemoveBook and BookDownloaded build the same file name, so all four must stay in step.
        /// </summary>
        public string GetBookFilePath(string bookshelfBookId)
        {
            string destinationFile = string.Format("{0}.bdb2", bookshelfBookId);
            string outputDirectoryPath = downloadManager.OutputDirectoryPath;

            return Path.Combine(outputDirectoryPath, destinationFile);
        }

        public string GetBookFilePath(BookshelfBook bookshelfBook)
        {
            return GetBookFilePath(bookshelfBook.Id.ToString());
        }

        /// <summary>
        /// A present file wins over a still-tracked download. Example: book "42" is mapped to
        /// download 7 and has no file yet. It is Downloading while the manager reports 7 active.
        /// Once 7 is no longer active, the stale pair is dropped here and NotDownloaded is
        /// returned.
        /// </summary>
        public BookState GetBookState(string bookshelfBookId)
        {
            // prefer if downloaded
            if (BookDownloaded(bookshelfBookId))
            {
                return BookState.Downloaded;
            }

            // check if not downloading
            int downloadId;
            if (!bookIdToDownloadIdMap.TryGetValue(bookshelfBookId, out downloadId))
            {
                return BookState.NotDownloaded;
            }

            // check if currently downloading
            // This check and the lookup above run without the mutex, unlike the removal below.
            if (downloadManager.IsDownloading(downloadId))
            {
                return BookState.Downloading;
            }

            // delete dictionary state
            bool released = true;
            try
            {
                mapSyncMutes.WaitOne();
                released = false;
                // Remove the pair only if the forward entry still holds the same download id.
                int currentDownloadId;
                // The finished handler may already have removed the pair, and a new StartDownload
                // may have mapped the book to another id. In that case the newer pair is left
                // alone.
                if (bookIdToDownloadIdMap.TryGetValue(bookshelfBookId, out currentDownloadId) &&
                    currentDownloadId == downloadId)
                {
                    downloadIdToBookIdMap.Remove(downloadId);
                    bookIdToDownloadIdMap.Remove(bookshelfBookId);
                }
                mapSyncMutes.ReleaseMutex();
                released = true;
            }
            finally
            {
                // prevent deadlock
                if (!released)
                {
                    mapSyncMutes.ReleaseMutex();
                }
            }

            return BookState.NotDownloaded;
        }

        /// <summary>
        /// True as soon as one book of the stem is downloaded, and false for an empty Books list.
        /// Each check may also prune a stale map entry through GetBookState.
        /// </summary>
        public bool ContainsDownloadedBook(Bookstem bookstem)
        {
            return bookstem.Books.Any(t => GetBookState(t) == BookState.Downloaded);
        }

        public BookState GetBookState(BookshelfBook bookshelfBook)
        {
            return GetBookState(bookshelfBook.Id.ToString());
        }

        /// <summary>
        /// Both arguments go to the manager unchanged. Afterwards the shared-book id list is
        /// replaced by an empty one, and no BookStateChanged events are raised.
        /// </summary>
        public void RemoveAllBooks(string ignore, bool ignoreExtractedData)
        {
            downloadManager.RemoveAllDownloads(ignore, ignoreExtractedData);
            var onlineReading = ServiceLocator.Container.GetInstance<OfflineProvisioning>();
            onlineReading.CurrentlySharedBookIds = new List<string>();
        }

        /// <summary>
        /// The state event is raised after the file removal, so listeners get the state recomputed
        /// from disk and the maps. The shared-id list is read, changed in place and assigned back
        /// through the property setter.
        /// </summary>
        public void RemoveBook(string bookshelfBookId, bool ignoreExtractedData)
        {
            string destinationFile = string.Format("{0}.bdb2", bookshelfBookId);
            downloadManager.RemoveDownload(destinationFile, ignoreExtractedData);
            TriggerBookStateChanged(bookshelfBookId);
            var onlineReading = ServiceLocator.Container.GetInstance<OfflineProvisioning>();
            var currentlySharedBookIds = onlineReading.CurrentlySharedBookIds;
            currentlySharedBookIds.Remove(bookshelfBookId);
            onlineReading.CurrentlySharedBookIds = currentlySharedBookIds;
        }

        public void RemoveBook(BookshelfBook bookshelfBook, bool ignoreExtractedData = false)
        {
            RemoveBook(bookshelfBook.Id.ToString(), ignoreExtractedData);
            var onlineReading = ServiceLocator.Container.GetInstance<OfflineProvisioning>();
            var currentlySharedBookIds = onlineReading.CurrentlySharedBookIds;
            currentlySharedBookIds.Remove(bookshelfBook.Id.ToString());
            onlineReading.CurrentlySharedBookIds = currentlySharedBookIds;
        }

        /// <summary>
        /// Does nothing if the book already has a tracked download. Any exception, including one
        /// from DownloadManager.Start, is logged and sent to the crash report manager but not
        /// rethrown, so callers get no failure signal. The maps are filled only after Start returns
        /// an id, so a failed start leaves no entry.
        /// </summary>
        public void StartDownload(string id, string title, string offlineBookUrl)
        {
            // synchronized
            bool released = true;
            try
            {
                mapSyncMutes.WaitOne();
                released = false;

                // skip if already downloading
                if (bookIdToDownloadIdMap.ContainsKey(id))
                {
                    mapSyncMutes.ReleaseMutex();
                    return;
                }

                var download = new DownloadManager.Download
                {
                    Title = title,
                    Description = "Galnevo book download",
                    DestinationFile = string.Format("{0}.bdb2", id),
                    SourceUrl = offlineBookUrl
                };

                int downloadId = downloadManager.Start(download);
                bookIdToDownloadIdMap.Add(id, downloadId);
                downloadIdToBookIdMap.Add(downloadId, id);
                mapSyncMutes.ReleaseMutex();
                released = true;

                // Raised after the release, so handlers run without the mutex held.
                TriggerBookStateChanged(id);
            }
            catch (Exception exception)
            {
                ServiceLocator.GetLogger().Error("Error while downloading book", exception);
                ServiceLocator.Container.GetInstance<ICrashReportManager>()
                              .SendException(exception);
            }
            finally
            {
                // prevent deadlock
                if (!released)
                {
                    mapSyncMutes.ReleaseMutex();
                }
            }
        }

        public void StartDownload(BookshelfBook bookshelfBook)
        {
            StartDownload(bookshelfBook.Id.ToString(), bookshelfBook.Title, bookshelfBook.OfflineBookUrl);
        }

        /// <summary>
        /// Only stops the manager's download. The map entries stay until the finished/failed
        /// handler or GetBookState removes them.
        /// </summary>
        public void StopDownload(string bookshelfBookId)
        {
            // synchronized
            bool released = true;
            try
            {
                mapSyncMutes.WaitOne();
                released = false;

                // skip if currently not downloading
                if (!bookIdToDownloadIdMap.ContainsKey(bookshelfBookId) ||
                    !downloadIdToBookIdMap.ContainsKey(bookIdToDownloadIdMap[bookshelfBookId]))
                {
                    return;
                }

                downloadManager.Stop(bookIdToDownloadIdMap[bookshelfBookId]);
                mapSyncMutes.ReleaseMutex();
                released = true;

                TriggerBookStateChanged(bookshelfBookId);
            }
            finally
            {
                // prevent deadlock
                if (!released)
                {
                    mapSyncMutes.ReleaseMutex();
                }
            }
        }

        public void StopDownload(BookshelfBook bookshelfBook)
        {
            StopDownload(bookshelfBook.Id.ToString());
        }

        public void StopDownloadService()
        {
            downloadManager.StopDownloadService();
        }

        public void TriggerBookProgressChanged(string bookshelfBookId, float progress)
        {
            if (_bookProgressChanged != null)
            {
                _bookProgressChanged(bookshelfBookId, progress);
            }
        }

        public void TriggerBookStateChanged(string bookshelfBookId)
        {
            if (_bookStateChanged != null)
            {
                _bookStateChanged(bookshelfBookId, GetBookState(bookshelfBookId));
            }
        }

        public void TriggerBookStateChanged(BookshelfBook bookshelfBook)
        {
            TriggerBookStateChanged(bookshelfBook.Id.ToString());
        }

        /// <summary>
        /// Requires a tracked download for the book. The indexer throws KeyNotFoundException when
        /// there is none, for example once the download has finished.
        /// </summary>
        public float GetDownloadProgress(string bookshelfBookId)
        {
            return downloadManager.GetDownloadProgress(bookIdToDownloadIdMap[bookshelfBookId]);
        }

        public short GetNewestAvailableBookVersion(string bookId)
        {
            return downloadManager.GetNewestAvailableBookVersion(bookId);
        }

        private bool BookDownloaded(string bookshelfBookId)
        {
            string downloadName = string.Format("{0}.bdb2", bookshelfBookId);
            return downloadManager.FileDownloaded(downloadName);
        }

        /// <summary>
        /// Ignores download ids not started through this provider. For known ids it removes both
        /// map entries, releases the mutex and then raises the book's state event. That event
        /// reports Downloaded if the file now exists, and NotDownloaded after a failure.
        /// </summary>
        private void HandleDownloadManagerOnDownloadFinishedOrFailed(int downloadId,
                                                                     DownloadManager.Download
                                                                         download)
        {
            // synchronized
            bool released = true;
            try
            {
                mapSyncMutes.WaitOne();
                released = false;

                if (downloadIdToBookIdMap.ContainsKey(downloadId))
                {
                    string bookshelfBookId = downloadIdToBookIdMap[downloadId];
                    bookIdToDownloadIdMap.Remove(downloadIdToBookIdMap[downloadId]);
                    downloadIdToBookIdMap.Remove(downloadId);
                    mapSyncMutes.ReleaseMutex();
                    released = true;
                    TriggerBookStateChanged(bookshelfBookId);
                }
                else
                {
                    mapSyncMutes.ReleaseMutex();
                    released = true;
                }
            }
            finally
            {
                // prevent deadlock
                if (!released)
                {
                    mapSyncMutes.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Progress for downloads without a map entry is dropped. Known ones are forwarded under
        /// the book id.
        /// </summary>
        private void HandleDownloadManagerOnDownloadProgressChanged(int downloadId, DownloadManager.Download download,
                                                                    float progress)
        {
            if (downloadIdToBookIdMap.ContainsKey(downloadId))
            {
                TriggerBookProgressChanged(downloadIdToBookIdMap[downloadId], progress);
            }
        }

        public enum BookState
        {
            NotDownloaded,

            Downloading,

            Downloaded
        }
    }
}
