/*
 * Lets devices on a local network find each other's shared books and download them. A searching
 * device broadcasts "searchBooks:<id>" UDP datagrams every 500 ms from port 44445 to port 33336.
 * Each peer listening there replies with an HTTP POST of its available shared book ids to the
 * searcher's listener on port 8082. That listener stores ids, download URLs and provider IPs in
 * three parallel lists and passes them to TriggerOnBookDiscoveryContentChanged. Downloads go to
 * the port 8081 listener, which streams either a stored book file or a bdb2 archive built from the
 * book's storage folder. The async callbacks re-arm only while IsInitialized is true.
 */
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling;
using Zenrizo.BRAVITOR.Clients.Core.Storage;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidOfflineProvisioning : OfflineProvisioning
    {
        /// <summary>
        /// UDP port where peers listen for search broadcasts; StartSearchBooks sends its datagrams
        /// to this port.
        /// </summary>
        private const int shareBooksListenerPort = 33336;
        private const string shareBooksHttpListenerUrlPattern = "http://{0}:8081/sharebooks/{1}";

        /// <summary>
        /// Local port that the search sender binds to. Replies are only given to datagrams whose
        /// source port equals this value.
        /// </summary>
        private const int receiveBooksSenderPort = 44445;
        /// <summary>
        /// ProvideSharedBooks fills {0} with the searcher's address and POSTs its id list to that
        /// URL.
        /// </summary>
        private const string receiveBooksHttpListenerUrlPattern = "http://{0}:8082/receivebooks/";

        /// <summary>
        /// For example, the id "abc" gives the datagram text "searchBooks:abc". Formatting with an
        /// empty id gives the bare prefix used for matching.
        /// </summary>
        private const string searchSharedBooksMessageIdPattern = "searchBooks:{0}";

        /// <summary>
        /// Null until the property is first read or assigned.
        /// </summary>
        private List<string> currentlySharedBookIds;

        /// <summary>
        /// Id of this device's current search, kept so the device does not answer its own
        /// broadcast.
        /// </summary>
        private string searchSharedBooksMessageId;

        /// <summary>
        /// Search ids this device has already answered. Without it, every 500 ms repeat of a search
        /// would trigger another upload.
        /// </summary>
        private List<string> answeredSearchSharedBooksMessageIds;

        private readonly BookProvider bookProvider;

        private readonly ILogger logger;
        private readonly IBdb2FileCompressor bdb2FileCompressor;
        private readonly IOfflineStorageConfiguration offlineStorageConfiguration;
        private readonly IBdb2HeaderHandler bdb2HeaderHandler;
        /// <summary>
        /// Checked by the listener callbacks before they re-arm. Clearing it lets pending receives
        /// end without scheduling new ones.
        /// </summary>
        private bool IsInitialized;

        private UdpClient shareBooksUdpListenerClient;
        private HttpListener shareBooksHttpListener;

        private UdpClient receiveBooksUdpSenderClient;
        private HttpListener receiveBooksHttpListener;

        /// <summary>
        /// Results of the current search. A new instance is made on each StartSearchBooks, so every
        /// search starts empty.
        /// </summary>
        private OnBookDiscoveryContentChangedEventArgs onBookDiscoveryContentChangedEventArgs;

        public override List<string> CurrentlySharedBookIds
        {
            get
            {
                if (currentlySharedBookIds == null)
                {
                    currentlySharedBookIds = new List<string>();
                }

                // Returns a copy, so changes made to the returned list have no effect. To change
                // the shared books, assign the property.
                return new List<string>(currentlySharedBookIds);
            }
            set
            {
                // Clearing the answered ids means a search that is still repeating gets a fresh
                // reply that reflects the new book list.
                answeredSearchSharedBooksMessageIds = new List<string>();
                currentlySharedBookIds = value;
            }
        }

        public AndroidOfflineProvisioning(BookProvider bookProvider, ILogger logger, IBdb2FileCompressor bdb2FileCompressor, IOfflineStorageConfiguration offlineStorageConfiguration, IBdb2HeaderHandler bdb2HeaderHandler)
        {
            this.bookProvider = bookProvider;
            this.logger = logger;
            this.bdb2FileCompressor = bdb2FileCompressor;
            this.offlineStorageConfiguration = offlineStorageConfiguration;
            this.bdb2HeaderHandler = bdb2HeaderHandler;

            // Networking starts in the constructor. Start failures are only logged, so some
            // listener fields may stay null.
            Initialize();
        }

        private void Initialize()
        {
            answeredSearchSharedBooksMessageIds = new List<string>();

            StartShareBooksHttpListener();
            StartSharedBooksUdpListener();

            StartReceiveBooksHttpListener();
            StartReceiveBooksUdpSender();

            IsInitialized = true;
        }

        /// <summary>
        /// Restarts the same four endpoints as Initialize, but keeps the list of answered search
        /// ids.
        /// </summary>
        private void HandleWillEnterForeground()
        {
            StartShareBooksHttpListener();
            StartSharedBooksUdpListener();

            StartReceiveBooksHttpListener();
            StartReceiveBooksUdpSender();

            IsInitialized = true;
        }

        private void HandleDidEnterBackground()
        {
            // Cleared before the endpoints close, so callbacks that complete during shutdown do
            // not call BeginGetContext or BeginReceive again.
            IsInitialized = false;

            if (shareBooksHttpListener != null)
            {
                shareBooksHttpListener.Stop();
                shareBooksHttpListener.Abort();
                shareBooksHttpListener = null;
            }

            if (shareBooksUdpListenerClient != null)
            {
                shareBooksUdpListenerClient.Close();
                shareBooksUdpListenerClient = null;
            }

            if (receiveBooksHttpListener != null)
            {
                receiveBooksHttpListener.Stop();
                receiveBooksHttpListener.Abort();
                receiveBooksHttpListener = null;
            }

            if (receiveBooksUdpSenderClient != null)
            {
                receiveBooksUdpSenderClient.Close();
                receiveBooksUdpSenderClient = null;
            }
        }

        private void StartShareBooksHttpListener()
        {
            try
            {
                shareBooksHttpListener = new HttpListener();
                shareBooksHttpListener.Prefixes.Add(string.Format(shareBooksHttpListenerUrlPattern, "+", ""));
                shareBooksHttpListener.Start();
                // The listener is passed as async state; ProcessShareBooksHttpListenerRequest
                // reads it back to call EndGetContext.
                shareBooksHttpListener.BeginGetContext(HandleShareBooksHttpListenerBeginContext, shareBooksHttpListener);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in StartShareBooksHttpListener: " + exception.Message);
            }
        }

        private void StartSharedBooksUdpListener()
        {
            try
            {
                // Binds on all interfaces so broadcasts arriving on any network are received.
                var listenerEndpoint = new IPEndPoint(IPAddress.Any, shareBooksListenerPort);
                shareBooksUdpListenerClient = new UdpClient(listenerEndpoint);
                shareBooksUdpListenerClient.EnableBroadcast = true;
                shareBooksUdpListenerClient.BeginReceive(HandleShareBooksUdpListenerBeginReceive, shareBooksUdpListenerClient);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in StartSharedBooksUdpListener: " + exception.Message);
            }
        }

        private void StartReceiveBooksHttpListener()
        {
            try
            {
                receiveBooksHttpListener = new HttpListener();
                receiveBooksHttpListener.Prefixes.Add(string.Format(receiveBooksHttpListenerUrlPattern, "+", ""));
                receiveBooksHttpListener.Start();
                receiveBooksHttpListener.BeginGetContext(HandleReceiveBooksHttpListenerBeginContext, receiveBooksHttpListener);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in StartReceiveBooksHttpListener: " + exception.Message);
            }
        }

        private void StartReceiveBooksUdpSender()
        {
            try
            {
                // Binds to the fixed port 44445 so receivers can recognise search datagrams by
                // their source port.
                var listenerEndpoint = new IPEndPoint(IPAddress.Any, receiveBooksSenderPort);
                receiveBooksUdpSenderClient = new UdpClient(listenerEndpoint);
                receiveBooksUdpSenderClient.EnableBroadcast = false;
            }
            catch (Exception exception)
            {
                logger.Warn("Error in StartReceiveBooksUdpSender: " + exception.Message);
            }
        }

        /// <summary>
        /// Returns at once. The background loop runs until StopSearchBooks clears IsSearchingBooks
        /// or a send throws, and the finally block clears the flag in either case.
        /// </summary>
        public override void StartSearchBooks()
        {
            Task.Run(
                async () =>
                {
                    try
                    {
                        try
                        {
                            IsSearchingBooks = true;

                            onBookDiscoveryContentChangedEventArgs = new OnBookDiscoveryContentChangedEventArgs();
                            // A new id for each search lets peers answer each search once, however
                            // often the datagram repeats.
                            searchSharedBooksMessageId = Guid.NewGuid().ToString();

                            var searchSharedBooksMessage = string.Format(searchSharedBooksMessageIdPattern, searchSharedBooksMessageId);
                            var searchSharedBooksDatagram = Encoding.ASCII.GetBytes(searchSharedBooksMessage);

                            var broadcastEndpoint = new IPEndPoint(IPAddress.Broadcast, shareBooksListenerPort);
                            while (IsSearchingBooks)
                            {
                                // If the sender client failed to start, this throws. The exception
                                // is logged at debug level and the search ends.
                                receiveBooksUdpSenderClient.Send(searchSharedBooksDatagram, searchSharedBooksDatagram.Length, broadcastEndpoint);
                                // The broadcast repeats every 500 ms, so peers that start
                                // listening later still receive it.
                                await Task.Delay(500);
                            }
                        }
                        catch (Exception exception)
                        {
                            logger.Debug(string.Format("Error in SearchBooks: {0}", exception.Message));
                        }
                    }
                    finally
                    {
                        IsSearchingBooks = false;
                    }                    
                });
        }

        /// <summary>
        /// Only clears the flag. The loop stops after its current delay, and results gathered so
        /// far are kept.
        /// </summary>
        public override void StopSearchBooks()
        {
            IsSearchingBooks = false;
        }

        private void HandleShareBooksHttpListenerBeginContext(IAsyncResult ar)
        {
            try
            {
                if (shareBooksHttpListener != null && IsInitialized)
                {
                    // Re-armed before processing, so the next request can be accepted while this
                    // one is still being served.
                    shareBooksHttpListener.BeginGetContext(HandleShareBooksHttpListenerBeginContext, shareBooksHttpListener);
                }

                ProcessShareBooksHttpListenerRequest(ar);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in HandleHttpListenerBeginContext: " + exception.Message);
            }
        }

        private void HandleShareBooksUdpListenerBeginReceive(IAsyncResult ar)
        {
            try
            {
                ProcessShareBooksUdpListenerRequest(ar);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in HandleShareBooksUdpListenerBeginContext: " + exception.Message);
            }
            finally
            {
                // Re-armed in finally, so a malformed datagram does not stop the listener.
                if (shareBooksUdpListenerClient != null && IsInitialized)
                {
                    shareBooksUdpListenerClient.BeginReceive(HandleShareBooksUdpListenerBeginReceive, shareBooksUdpListenerClient);
                }
            }
        }

        private void HandleReceiveBooksHttpListenerBeginContext(IAsyncResult ar)
        {
            try
            {
                if (receiveBooksHttpListener != null && IsInitialized)
                {
                    receiveBooksHttpListener.BeginGetContext(HandleReceiveBooksHttpListenerBeginContext, receiveBooksHttpListener);
                }

                ProcessReceiveBooksHttpListenerRequest(ar);
            }
            catch (Exception exception)
            {
                logger.Warn("Error in HandleReceiveBooksHttpListenerBeginContext: " + exception.Message);
            }
        }

        private void ProcessShareBooksHttpListenerRequest(IAsyncResult ar)
        {
            HttpListener listener = ar.AsyncState as HttpListener;
            HttpListenerContext context = listener.EndGetContext(ar);
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;

            try
            {
                // Takes everything after the last slash: for example, RawUrl "/sharebooks/abc"
                // gives the book id "abc".
                var urlSplit = request.RawUrl.LastIndexOf("/") + 1;
                var bookId = request.RawUrl.Substring(urlSplit).Trim(new[] { '/' });

                // Only ids in the shared list are served. Any other request gets an empty response
                // that is then closed.
                if (CurrentlySharedBookIds.Contains(bookId))
                {
                    // A stored book file takes precedence over the storage folder of the newest
                    // version.
                    if (File.Exists(bookProvider.GetBookFilePath(bookId)))
                    {
                        ShareFromFile(bookId, response);
                    }
                    else if (Directory.Exists(offlineStorageConfiguration.GetStoragePathForBook(new Guid(bookId), bookProvider.GetNewestAvailableBookVersion(bookId))))
                    {
                        ShareFromFolder(bookId, response);
                    }
                }

                response.OutputStream.Close();
                response.Close();
            }
            catch (Exception)
            {
                // On any failure the connection is aborted rather than completed with a partial
                // body.
                response.Abort();
            }
        }

        private void ShareFromFile(string bookId, HttpListenerResponse response)
        {
            using (FileStream fileStream = new FileStream(bookProvider.GetBookFilePath(bookId), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                response.ContentLength64 = fileStream.Length;
                fileStream.CopyTo(response.OutputStream);
            }
        }

        /// <summary>
        /// Packs every file under the newest version's storage folder into an in-memory bdb2
        /// archive: header first, then the compressed content. The whole archive is then written to
        /// the response.
        /// </summary>
        private void ShareFromFolder(string bookId, HttpListenerResponse response)
        {
            short newestAvailableBookVersion = bookProvider.GetNewestAvailableBookVersion(bookId);
            var storagePathForBook = offlineStorageConfiguration.GetStoragePathForBook(new Guid(bookId), newestAvailableBookVersion);
            // The compressor opens each listed relative name through this function, resolving it
            // against the storage folder.
            Func<string, Stream> getSourceStream = name => new FileStream(Path.Combine(storagePathForBook, name), FileMode.Open, FileAccess.Read, FileShare.Read);

            var compressFile = new List<string>();
            var files = Directory.GetFiles(storagePathForBook, "*.*", SearchOption.AllDirectories);

            foreach (var file in files)
            {
                // For example, with storage "/s/b" the file "/s/b/img/a.png" becomes "/img/a.png",
                // and then "img/a.png" once the leading slash is removed.
                var name = file.Replace(storagePathForBook, string.Empty);
                if (name.StartsWith("/"))
                {
                    name = name.Substring(1);
                }

                compressFile.Add(name);
            }

            MemoryStream msHeader = new MemoryStream();
            MemoryStream msCode = new MemoryStream();
            MemoryStream msCompressFile = new MemoryStream();

            // Header and content are built in separate streams and concatenated in that order.
            bdb2HeaderHandler.WriteHeader(msHeader, new Guid(bookId), newestAvailableBookVersion);
            bdb2FileCompressor.CreateBdb2File(compressFile, getSourceStream, msCode, new Guid(bookId), newestAvailableBookVersion);

            byte[] header = new byte[msHeader.Length];
            msHeader.Position = 0;
            msHeader.Read(header, 0, (int)msHeader.Length);
            msHeader.Close();

            byte[] code = new byte[msCode.Length];
            msCode.Position = 0;
            msCode.Read(code, 0, (int)msCode.Length);
            msCode.Close();

            msCompressFile.Write(header, 0, header.Length);
            msCompressFile.Write(code, 0, code.Length);
            // Rewound so that CopyTo starts at the first byte. Otherwise nothing would be sent.
            msCompressFile.Position = 0;

            // Content length is set before any body bytes are written.
            response.ContentLength64 = msCompressFile.Length;
            msCompressFile.CopyTo(response.OutputStream);
            response.OutputStream.Close();
            response.Close();
        }

        private void ProcessShareBooksUdpListenerRequest(IAsyncResult ar)
        {
            var listener = ar.AsyncState as UdpClient;
            IPEndPoint listenerEndpoint = null;
            // EndReceive fills listenerEndpoint with the sender's address and port, which are used
            // for the port check and the reply.
            byte[] receiveBuffer = listener.EndReceive(ar, ref listenerEndpoint);
            string message = Encoding.ASCII.GetString(receiveBuffer);

            var searchSharedBooksMessage = string.Format(searchSharedBooksMessageIdPattern, "");
            // Only datagrams sent from port 44445 that contain the "searchBooks:" prefix are
            // treated as searches.
            if (listenerEndpoint.Port == receiveBooksSenderPort && message.Contains(searchSharedBooksMessage))
            {
                // For example, "searchBooks:abc" gives the message id "abc".
                var messageId = message.Replace(searchSharedBooksMessage, "");
                // Skips this device's own broadcast, which its own listener also receives, and
                // skips searches it has already answered.
                if (messageId != searchSharedBooksMessageId && !answeredSearchSharedBooksMessageIds.Contains(messageId))
                {
                    answeredSearchSharedBooksMessageIds.Add(messageId);
                    ProvideSharedBooks(listenerEndpoint, messageId);
                }
            }
        }

        /// <summary>
        /// A book counts as available if its file exists or the storage folder for its newest
        /// version exists.
        /// </summary>
        private bool IsBookAvailable(string bookId)
        {
            var filePath = bookProvider.GetBookFilePath(bookId);
            var version = bookProvider.GetNewestAvailableBookVersion(bookId);
            // new Guid throws for an id that is not a GUID. In ProvideSharedBooks that exception
            // aborts the whole reply, which is then logged.
            var offlineStoragePathForBook = offlineStorageConfiguration.GetStoragePathForBook(new Guid(bookId), version);

            return File.Exists(filePath) || Directory.Exists(offlineStoragePathForBook);
        }

        /// <summary>
        /// Sends the book ids that are available.
        /// </summary>
        /// <param name="remoteEndpoint">The remote endpoint that wants to receive ids of available shared books.</param>
        /// <param name="searchSharedBooksMessageId">The search shared books message id.</param>
        private void ProvideSharedBooks(IPEndPoint remoteEndpoint, string searchSharedBooksMessageId)
        {
            // Runs on the thread pool so that the UDP receive callback is not held up by the HTTP
            // upload.
            Task.Run(
                () =>
                {
                    try
                    {
                        var myAvailableBooks = CurrentlySharedBookIds
                            .Where(IsBookAvailable)
                            .ToList();

                        // Ids are joined with ";", for example "a;b". An empty list posts an empty
                        // body, and the receiver then drops all earlier entries from this
                        // provider.
                        var buffer = Encoding.ASCII.GetBytes(string.Join(";", myAvailableBooks));

                        // The reply goes to the IP the search datagram came from, on port 8082.
                        var url = string.Format(receiveBooksHttpListenerUrlPattern, remoteEndpoint.Address);

                        WebClient webClient = new WebClient();
                        webClient.UploadData(url, "POST", buffer);
                    }
                    catch (Exception exception)
                    {
                        logger.Warn("Error in RespondForSearchBooksRequest: " + exception.Message);
                    }
                });
        }

        private void ProcessReceiveBooksHttpListenerRequest(IAsyncResult ar)
        {
            HttpListener listener = ar.AsyncState as HttpListener;
            HttpListenerContext context = listener.EndGetContext(ar);
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;

            var inputText = GetHttpListenerRequestInputText(request);
            // RemoveEmptyEntries makes an empty body yield zero ids.
            var ids = inputText.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            // This provider's old entries are removed before the new ones are added, so a reply
            // replaces rather than merges, and books it no longer offers disappear.
            RemoveEntriesFromCurrentProvider(request);

            foreach (var id in ids)
            {
                Guid parsedBookId;
                // Ids that are not GUIDs are skipped.
                if (!Guid.TryParse(id, out parsedBookId))
                {
                    continue;
                }

                // A book already listed from another provider is not added again, so only the
                // first provider's URL is kept.
                if (!onBookDiscoveryContentChangedEventArgs.BookIds.Contains(id))
                {
                    onBookDiscoveryContentChangedEventArgs.BookIds.Add(id);
                    onBookDiscoveryContentChangedEventArgs.DownloadUrls.Add(string.Format(shareBooksHttpListenerUrlPattern, request.RemoteEndPoint.Address, id));
                    onBookDiscoveryContentChangedEventArgs.ProviderIps.Add(request.RemoteEndPoint.Address.ToString());
                }
            }

            // Raised after every reply, even when the lists did not change.
            TriggerOnBookDiscoveryContentChanged(onBookDiscoveryContentChangedEventArgs);
            response.OutputStream.Close();
            response.Close();
        }

        private string GetHttpListenerRequestInputText(HttpListenerRequest request)
        {
            string text;
            // ASCII matches the encoding the sender uses for the id list.
            using (Stream body = request.InputStream)
            {
                using (StreamReader reader = new StreamReader(body, Encoding.ASCII))
                {
                    text = reader.ReadToEnd();
                }
            }

            return text;
        }

        private void RemoveEntriesFromCurrentProvider(HttpListenerRequest request)
        {
            var requestIp = request.RemoteEndPoint.Address.ToString();
            if (onBookDiscoveryContentChangedEventArgs.ProviderIps.Contains(requestIp))
            {
                // BookIds, DownloadUrls and ProviderIps are parallel lists, so an entry is removed
                // at the same index in all three.
                List<int> indexsToRemove = new List<int>();

                // Indices are collected from highest to lowest, so removing them in that order
                // leaves the remaining indices valid. For example, matches at 1 and 3 are removed
                // as 3, then 1.
                for (int i = onBookDiscoveryContentChangedEventArgs.ProviderIps.Count - 1; i >= 0; i--)
                {
                    if (onBookDiscoveryContentChangedEventArgs.ProviderIps[i] == requestIp)
                    {
                        indexsToRemove.Add(i);
                    }
                }

                for (int i = 0; i < indexsToRemove.Count; i++)
                {
                    onBookDiscoveryContentChangedEventArgs.BookIds.RemoveAt(indexsToRemove[i]);
                    onBookDiscoveryContentChangedEventArgs.DownloadUrls.RemoveAt(indexsToRemove[i]);
                    onBookDiscoveryContentChangedEventArgs.ProviderIps.RemoveAt(indexsToRemove[i]);
                }
            }
        }
    }
}
