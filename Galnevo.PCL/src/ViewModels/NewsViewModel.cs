/*
 * Loads news items for display when the server is reachable, and raises events so a view can show
 * online or offline state, arrived news, or no news. The constructor subscribes to
 * connection-state changes, and each change runs TriggerNewsAsync, which checks reachability
 * before calling FillNews; Dispose removes that subscription. FillNews fetches on a background
 * task, replaces the News list, and after ten seconds starts another attempt if the fetch has not
 * finished. Clicking an item, by position or by instance, opens a web view with its title and URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Parameters;

namespace Galnevo.PCL.ViewModels
{
    public class NewsViewModel : BaseViewModel
    {
        private readonly ICrashReportManager crashReportManager;
        private readonly ILogger logger;
        private readonly INewsProvider newsProvider;
        private readonly IServerConnectionStateProvider serverConnectionStateProvider;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action NewsArrived = () => { };
        public event Action NoNewsAvailable = () => { };
        public event Action OnOffline = () => { };
        public event Action OnOnline = () => { };

        public NewsViewModel(INewsProvider newsProvider, IPrettyDateFormatter prettyFateFormatter, ILogger logger, ICrashReportManager crashReportManager, IServerConnectionStateProvider serverConnectionStateProvider)
        {
            News = new List<News>();
            this.newsProvider = newsProvider;
            PrettyFateFormatter = prettyFateFormatter;
            this.crashReportManager = crashReportManager;
            this.logger = logger;
            this.serverConnectionStateProvider = serverConnectionStateProvider;
            this.serverConnectionStateProvider.ServerConnectionStateChanged += HandleServerConnectionStateChanged;
        }

        /// <summary>
        /// Exceptions cannot escape this async void handler because TriggerNewsAsync catches
        /// everything itself.
        /// </summary>
        private async void HandleServerConnectionStateChanged()
        {
            await TriggerNewsAsync();
        }

        public List<News> News { get; set; }

        public IPrettyDateFormatter PrettyFateFormatter { get; set; }

        public async Task TriggerNewsAsync()
        {
            try
            {
                // When offline, only OnOffline is raised and News keeps its previous contents.
                if (serverConnectionStateProvider.CanConnectToServer)
                {
                    OnOnline();
                    await FillNews();
                }
                else
                {
                    OnOffline();
                }
            }
            catch (Exception exception)
            {
                // Any failure, including one surfacing from FillNews, is shown as offline, then
                // logged and sent to crash reporting.
                OnOffline();
                logger.Error("An error occured in HandleOnReceiveInternet", exception);
                crashReportManager.SendException(exception);
            }
        }

        public void HandleNewsItemClick(int position)
        {
            // An empty list does nothing; an out-of-range position on a non-empty list throws
            // inside the try and is only reported.
            if (News.Count > 0)
            {
                try
                {
                    var webViewParameter = new WebViewArguments(News[position].Title, new Uri(News[position].Url));
                    NavigateToView(GalnevoViews.WebView, webViewParameter);
                }
                catch (Exception ex)
                {
                    crashReportManager.SendException(ex);
                }
            }
        }

        public void HandleNewsItemClick(News clickedNews)
        {
            try
            {
                var webViewParameter = new WebViewArguments(clickedNews.Title, new Uri(clickedNews.Url));
                NavigateToView(GalnevoViews.WebView, webViewParameter);
            }
            catch (Exception ex)
            {
                crashReportManager.SendException(ex);
            }
        }

        /// <summary>
        /// Task.Run is not awaited, so this method finishes after the delay and retries, not when
        /// the fetch finishes.
        /// </summary>
        private async Task FillNews(int retries = 3)
        {
            Task<IEnumerable<News>> newsTask = null;
            Task.Run(() =>
            {
                newsTask = newsProvider.GetNewsAsync();
                // A failing provider faults the Task.Run task, which runs the OnlyOnFaulted
                // continuation below.
                newsTask.Wait();
                var newsData = newsTask.Result;
                if (newsData != null)
                {
                    // A new list replaces the old one before NewsArrived, so handlers read the
                    // fresh items.
                    News = new List<News>(newsData);
                    NewsArrived();
                }
                else
                {
                    NoNewsAvailable();
                }
            }).ContinueWith(t =>
            {
                OnOffline();
                logger.Error("An error occured in FillNews", t.Exception.GetBaseException());
                crashReportManager.SendException(t.Exception.GetBaseException());
            }, TaskContinuationOptions.OnlyOnFaulted);
            await Task.Delay(10000);
            // Starting at 3, calls run with 3, 2, 1, 0 and -1, so up to five fetches start;
            // earlier ones are not cancelled. If newsTask is still null, no retry happens.
            if (newsTask != null && !newsTask.IsCompleted && retries >= 0)
            {
                await FillNews(retries - 1);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Unsubscribing stops the provider from calling into this instance after disposal.
            this.serverConnectionStateProvider.ServerConnectionStateChanged -= HandleServerConnectionStateChanged;
        }
    }
}
