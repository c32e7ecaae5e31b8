/*
 * Runs HTTP downloads on thread-pool tasks, each known by an id from an increasing counter.
 * Download registers a cancellation source and a zero progress under the id before it starts
 * DownloadAsync, so a caller can query or stop the download as soon as it has the id. Both entries
 * are removed only when the completion is raised. DownloadAsync streams the response into the
 * local file and reports progress through Raise on the caller's captured synchronization context.
 * It then moves the file to its destination or, on any exception including cancellation, deletes
 * it. Clients reach the instance through the binder that OnBind returns.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Galnevo.Android.Services
{
    /// <summary>
    /// Bound service that downloads files over HTTP. A download is written to its local file and
    /// moved to its destination once complete. Progress is a fraction from 0 to 1. The events are
    /// raised on the synchronization context of the Download call (the UI thread), when it has one.
    /// </summary>
    [Service]
    public class DownloadService : Service
    {
        private const string Tag = "DownloadService";

        /// <summary>
        /// Static, so it is shared by every download of every service instance.
        /// </summary>
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// Holds an entry only while a download runs; IsDownloading and StopDownload go by it.
        /// </summary>
        private readonly ConcurrentDictionary<int, CancellationTokenSource> downloads = new ConcurrentDictionary<int, CancellationTokenSource>();

        /// <summary>
        /// Last reported fraction per running download; DownloadAsync compares against it so that
        /// only whole-percent steps are raised.
        /// </summary>
        private readonly ConcurrentDictionary<int, float> progresses = new ConcurrentDictionary<int, float>();

        /// <summary>
        /// Changed only through Interlocked.Increment, so concurrent calls get distinct ids; the
        /// first id is 1.
        /// </summary>
        private int lastId;

        public event Action<int, bool> OnDownloadCompleted;

        public event Action<int, float> OnDownloadProgressChanged;

        public override IBinder OnBind(Intent intent)
        {
            return new DownloadServiceBinder(this);
        }

        /// <summary>
        /// Starts the download and returns its id at once.
        /// </summary>
        public int Download(string title, string localFilePath, string destinationFilePath, string sourceUrl)
        {
            var id = Interlocked.Increment(ref this.lastId);
            var cancellation = new CancellationTokenSource();
            // Registered before the task starts, so IsDownloading is true and StopDownload works
            // as soon as the id is returned.
            this.downloads[id] = cancellation;
            this.progresses[id] = 0;
            // Captured here on the calling thread, because code inside Task.Run runs on a
            // thread-pool thread, which has no context of its own.
            var context = SynchronizationContext.Current;
            Task.Run(() => this.DownloadAsync(id, title, localFilePath, destinationFilePath, sourceUrl, context, cancellation.Token));
            return id;
        }

        public float GetDownloadProgress(int id)
        {
            float progress;
            // Unknown or finished ids read as 0.
            return this.progresses.TryGetValue(id, out progress) ? progress : 0;
        }

        public bool IsDownloading(int id)
        {
            return this.downloads.ContainsKey(id);
        }

        /// <summary>
        /// A stopped download completes unsuccessfully.
        /// </summary>
        public void StopDownload(int id)
        {
            CancellationTokenSource cancellation;
            // An unknown or already completed id is ignored. Cancelling makes the pending request,
            // read or write in DownloadAsync throw, and the download ends through its catch block.
            if (this.downloads.TryGetValue(id, out cancellation))
            {
                cancellation.Cancel();
            }
        }

        public void CustomServiceStop()
        {
            // Each running download then completes unsuccessfully through its own completion path.
            foreach (var cancellation in this.downloads.Values)
            {
                cancellation.Cancel();
            }

            this.StopSelf();
        }

        private async Task DownloadAsync(int id, string title, string localFilePath, string destinationFilePath, string sourceUrl, SynchronizationContext context, CancellationToken token)
        {
            var success = false;
            try
            {
                // Creates the local file's folder if it is missing; an existing folder is left as
                // it is.
                Directory.CreateDirectory(Path.GetDirectoryName(localFilePath));
                // ResponseHeadersRead lets the call return once the headers arrive, so the body is
                // read piece by piece below rather than buffered whole.
                using (var response = await HttpClient.GetAsync(sourceUrl, HttpCompletionOption.ResponseHeadersRead, token))
                {
                    // A non-success status throws and is handled as a failed download.
                    response.EnsureSuccessStatusCode();
                    // This is -1 when the server sends no length; progress then stays 0 and no
                    // progress event is raised.
                    var length = response.Content.Headers.ContentLength ?? -1;
                    using (var source = await response.Content.ReadAsStreamAsync(token))
                    using (var target = File.Create(localFilePath))
                    {
                        var buffer = new byte[81920];
                        long done = 0;
                        int read;
                        while ((read = await source.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                        {
                            await target.WriteAsync(buffer, 0, read, token);
                            done += read;
                            // Example: with a length of 200000 and a first read of 81920 bytes,
                            // progress is 0.4096, so 40 is above the stored 0 and an event is
                            // raised.
                            var progress = length > 0 ? (float)done / length : 0;

                            // Reported in whole percent steps only.
                            if ((int)(progress * 100) > (int)(this.GetDownloadProgress(id) * 100))
                            {
                                this.progresses[id] = progress;
                                // progress is a local of this iteration, so each posted callback
                                // gets its own value.
                                Raise(context, () => this.OnDownloadProgressChanged?.Invoke(id, progress));
                            }
                        }
                    }
                }

                // Runs after both streams are disposed, so the local file is closed; an existing
                // destination file is overwritten.
                File.Move(localFilePath, destinationFilePath, true);
                success = true;
            }
            catch (Exception e)
            {
                Log.Warn(Tag, "Download " + id + " (" + title + ") from " + sourceUrl + " failed: " + e.Message);
                try
                {
                    // Removes the partial file; an IOException here is ignored so that the
                    // completion below is still raised.
                    File.Delete(localFilePath);
                }
                catch (IOException)
                {
                }
            }

            // The download counts as running until its completion is raised, after the progress
            // raised before it.
            Raise(context, () =>
            {
                CancellationTokenSource cancellation;
                float ignored;
                this.downloads.TryRemove(id, out cancellation);
                this.progresses.TryRemove(id, out ignored);
                // The source is disposed once it is out of the dictionary, so the completion event
                // already sees IsDownloading as false.
                cancellation?.Dispose();
                this.OnDownloadCompleted?.Invoke(id, success);
            });
        }

        private static void Raise(SynchronizationContext context, Action action)
        {
            // Without a captured context, the action runs at once on the download's thread-pool
            // thread.
            if (context == null)
            {
                action();
            }
            else
            {
                // Post returns without waiting for the action to run.
                context.Post(state => action(), null);
            }
        }
    }

    /// <summary>
    /// What a client gets when it binds the service: the service itself.
    /// </summary>
    public class DownloadServiceBinder : Binder
    {
        public DownloadServiceBinder(DownloadService service)
        {
            this.Service = service;
        }

        public DownloadService Service { get; private set; }
    }
}
