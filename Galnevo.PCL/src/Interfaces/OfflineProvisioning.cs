/*
 * Base class for offline book discovery: subclasses start and stop a search, set IsSearchingBooks
 * (only they can), and report results through OnBookDiscoveryContentChanged with lists of book
 * ids, download URLs and provider IPs, or an Error.
 */
using System;
using System.Collections.Generic;

namespace Galnevo.PCL.Interfaces
{
    public abstract class OfflineProvisioning
    {
        public class OnBookDiscoveryContentChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The lists start empty rather than null, so a handler can read them even when nothing
            /// was found.
            /// </summary>
            public OnBookDiscoveryContentChangedEventArgs()
            {
                BookIds = new List<string>();
                DownloadUrls = new List<string>();
                ProviderIps = new List<string>();
            }
            public Exception Error { get; set; }

            public List<string> BookIds { get; set; }
            public List<string> DownloadUrls { get; set; }
            public List<string> ProviderIps { get; set; }
        }

        public abstract List<string> CurrentlySharedBookIds { get; set; }

        public event Action<OnBookDiscoveryContentChangedEventArgs> OnBookDiscoveryContentChanged;

        protected virtual void TriggerOnBookDiscoveryContentChanged(OnBookDiscoveryContentChangedEventArgs obj)
        {
            // Copying the delegate to a local first means a handler unsubscribing between the null
            // check and the call cannot cause a null invocation.
            var handler = OnBookDiscoveryContentChanged;
            if (handler != null)
            {
                handler(obj);
            }
        }

        public bool IsSearchingBooks { get; protected set; }

        public abstract void StartSearchBooks();
        public abstract void StopSearchBooks();
    }
}
