/*
 * Runs file downloads through a bound DownloadService and keeps each started Download in
 * AvailableDownloads, keyed by the id the service returns. The constructor binds the service and
 * subscribes to the connection's availability event. HandleOnServiceAvailable then attaches the
 * progress and completion handlers. Those handlers translate service callbacks into the base class
 * events and drop finished ids from the map. Files are written under a "loading_" name while in
 * transit, and the final name is what FileDownloaded checks and what RemoveAllDownloads deletes.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Galnevo.Android.Services;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Storage;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidDownloadManager : DownloadManager
    {
        private const string Tag = "DownloadManager";
        private readonly DownloadServiceConnection downloadServiceConnection;

        public AndroidDownloadManager()
        {
            var basicContext = BaseApp.BasicContext;

            // AbsolutePath of the external files dir is rooted, so Path.Combine returns it
            // unchanged and the root directory part has no effect; downloads land in the app's
            // external Downloads folder.
            OutputDirectoryPath = Path.Combine(Environment.RootDirectory.AbsolutePath,
                basicContext.GetExternalFilesDir(Environment.DirectoryDownloads).AbsolutePath);

            downloadServiceConnection = new DownloadServiceConnection();
            // Subscribed before BindService so the handler is already attached when the connection
            // reports the service.
            downloadServiceConnection.OnServiceAvailable += HandleOnServiceAvailable;

            var startIntent = new Intent(basicContext, typeof (DownloadService));
            // AutoCreate makes Android create the service if it is not yet running.
            basicContext.BindService(startIntent, downloadServiceConnection, Bind.AutoCreate);
        }

        public override bool FileDownloaded(string fileName)
        {
            return File.Exists(Path.Combine(OutputDirectoryPath, fileName));
        }

        public override float GetDownloadProgress(int id)
        {
            return downloadServiceConnection.Binder.Service.GetDownloadProgress(id);
        }

        /// <summary>
        /// The highest version folder the book has been extracted to (Books/&lt;bookId&gt;/&lt;version&gt;);
        /// 0 when there is none.
        /// </summary>
        public override short GetNewestAvailableBookVersion(string bookId)
        {
            // Throws FormatException if bookId is not a Guid string.
            var bookPath = ServiceLocator.Container.GetInstance<IOfflineStorageConfiguration>().GetStoragePathForBookUnversioned(new System.Guid(bookId));
            short version = 0;
            // A missing book folder yields no directories, so the method returns 0; with
            // subfolders "1", "3" and "tmp" the loop returns 3, since "tmp" fails to parse.
            foreach (var directory in Directory.Exists(bookPath) ? Directory.GetDirectories(bookPath) : new string[0])
            {
                short folderVersion;
                if (short.TryParse(Path.GetFileName(directory), out folderVersion) && folderVersion > version)
                {
                    version = folderVersion;
                }
            }

            return version;
        }

        public override bool IsDownloading(int id)
        {
            return downloadServiceConnection.Binder.Service.IsDownloading(id);
        }

        public override void RemoveAllDownloads(string ignore, bool ignoreExtractedData)
        {
            var directoryInfo = new DirectoryInfo(OutputDirectoryPath);
            foreach (var item in directoryInfo.GetFiles())
            {
                // && binds tighter than ||, so a name containing "loading" (the temporary files
                // from Start) is always kept, and a non-null ignore also keeps matching names;
                // only top-level files are considered.
                if (item.Name.Contains("loading") || ignore !=null && item.Name.Contains(ignore))
                {
                    continue;
                }

                item.Delete();
            }
        }

        public override void RemoveDownload(string fileName, bool ignoreExtractedData)
        {
            // File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(OutputDirectoryPath, fileName));
        }

        public override int Start(Download download)
        {
            // For DestinationFile "book.zip" the service writes "loading_book.zip" and is given
            // "book.zip" as the final path.
            var localFilePath = Path.Combine(OutputDirectoryPath, "loading_" + download.DestinationFile);
            var destinationFilePath = Path.Combine(OutputDirectoryPath, download.DestinationFile);

            int id = downloadServiceConnection.Binder.Service.Download(download.Title, localFilePath, destinationFilePath,
                download.SourceUrl);

            // On a repeated id the earlier Download stays mapped and the new one is not tracked,
            // yet its id is still returned.
            if (!AvailableDownloads.ContainsKey(id))
            {
                AvailableDownloads.Add(id, download);
            }
            else
            {
                Log.Wtf("AndroidDownloadManager", "Duplicated download id. I lose the control over one of the downloads :(");
            }

            return id;
        }

        public override void Stop(int downloadId)
        {
            // Ids this manager is not tracking are ignored rather than passed to the service.
            if (!AvailableDownloads.ContainsKey(downloadId))
            {
                return;
            }

            downloadServiceConnection.Binder.Service.StopDownload(downloadId);
        }

        public override void StopDownloadService()
        {
            downloadServiceConnection.Binder.Service.CustomServiceStop();
        }

        private void HandleOnDownloadCompleted(int downloadId, bool success)
        {
            Log.Debug(Tag, "download complete: " + downloadId + " (" + success + ")");
            // The id must still be in the map, otherwise the indexer throws; the entry is removed
            // before the events run so handlers see it as gone.
            var download = AvailableDownloads[downloadId];
            AvailableDownloads.Remove(downloadId);

            if (success)
            {
                if (OnDownloadFinished != null)
                {
                    OnDownloadFinished(downloadId, download);
                }
            }
            else
            {
                if (OnDownloadFailed != null)
                {
                    OnDownloadFailed(downloadId, download);
                }
            }
        }

        private void HandleOnDownloadProgressChanged(int downloadId, float progress)
        {
            // A progress report for an id the service no longer downloads drops the tracked entry
            // and raises nothing.
            if (!downloadServiceConnection.Binder.Service.IsDownloading(downloadId))
            {
                AvailableDownloads.Remove(downloadId);
                return;
            }

            // The ContainsKey check skips ids that were never tracked or were already removed.
            if (OnDownloadProgressChanged != null && AvailableDownloads.ContainsKey(downloadId))
            {
                OnDownloadProgressChanged(downloadId, AvailableDownloads[downloadId], progress);
            }
        }

        private void HandleOnServiceAvailable()
        {
            var service = downloadServiceConnection.Binder.Service;
            service.OnDownloadProgressChanged += HandleOnDownloadProgressChanged;
            service.OnDownloadCompleted += HandleOnDownloadCompleted;
        }
    }
}
