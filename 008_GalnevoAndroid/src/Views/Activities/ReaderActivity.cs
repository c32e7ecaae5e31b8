using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Newtonsoft.Json;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Views.Components;
using Galnevo.Android.Views.Fragments;

namespace Galnevo.Android.Views.Activities
{
    /// <summary>
    /// The reader screen: shows the chapter HTML that the view model loads into its web view, passes
    /// the page's bridge calls and links to the view model, and hosts the side panels.
    /// </summary>
    [Activity(Label = "Galnevo")]
    public class ReaderActivity : BaseActivity<ReaderViewModel, ReaderArguments>
    {
        /// <summary>
        /// The page calls C# by loading "bridge:&lt;function&gt;?&lt;JSON array of strings&gt;" (appAndroid.js).
        /// </summary>
        private const string BridgeScheme = "bridge:";

        private HybridWebView webView;
        private ReaderSidePanelFragment sidePanel;

        /// <summary>
        /// Hides the side panel container and removes the open panel; animated tells whether the
        /// panel slides out or disappears at once.
        /// </summary>
        public void CloseSidePanel(bool animated)
        {
            var sidePanelView = FindViewById(Resource.Id.sidePanel);
            if (sidePanelView != null)
            {
                sidePanelView.Visibility = ViewStates.Gone;
            }

            if (this.sidePanel != null)
            {
                this.FragmentManager.BeginTransaction().Remove(this.sidePanel).Commit();
                this.sidePanel = null;
            }
        }

        /// <summary>
        /// Shows the panel in the side panel container, in place of the one open before.
        /// </summary>
        public void OpenSidePanel(ReaderSidePanelFragment panel)
        {
            this.sidePanel = panel;
            panel.OnSidePanelClose += () => this.CloseSidePanel(true);
            this.FragmentManager.BeginTransaction().Replace(Resource.Id.sidePanel, panel).Commit();
            FindViewById(Resource.Id.sidePanel).Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Handles a URL the page navigates to: bridge calls go to the bound callbacks, web and
        /// mail links to the view model as external links. Returns false for everything the web
        /// view loads itself (anchors inside the chapter).
        /// </summary>
        public bool HandleLink(string url)
        {
            if (url.StartsWith(BridgeScheme, StringComparison.Ordinal))
            {
                var call = url.Substring(BridgeScheme.Length).Split(new[] { '?' }, 2);
                var parameters = call.Length > 1 ? JsonConvert.DeserializeObject<string[]>(Uri.UnescapeDataString(call[1])) : new string[0];
                this.webView.HandleJsCall(call[0], parameters);
                return true;
            }

            if (url.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
            {
                this.webView.HandleJsCall("openExternalUrl", url);
                return true;
            }

            return false;
        }

        public override void OnBackPressed()
        {
            if (this.sidePanel != null)
            {
                this.CloseSidePanel(true);
                return;
            }

            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ReaderScreen);

            this.webView = FindViewById<HybridWebView>(Resource.Id.reader_webview);
            var client = new ReaderLinkClient(this);
            client.OnFinished += () => this.webView.OnFinished?.Invoke();
            this.webView.SetWebViewClient(client);
            this.ViewModel.HybridWebView = this.webView;
            this.ViewModel.BookshelfBook = this.Arguments.BookshelfBook;
            this.ViewModel.OnBookLoaded += this.HandleBookLoaded;
            this.ViewModel.OnOpenMailClient += this.HandleOpenMailClient;

            this.OnClick(Resource.Id.bottomPanel_contents, () => this.OpenSidePanel(new ContentsSidePanelFragment()));
            this.OnClick(Resource.Id.bottomPanel_bookmarks, () => this.OpenSidePanel(new BookmarksSidePanelFragment()));
            this.OnClick(Resource.Id.bottomPanel_highlightsAndNotes, () => this.OpenSidePanel(new HighlightSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_loupe, () => this.OpenSidePanel(new SearchSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_info, () => this.OpenSidePanel(new BookInformationSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_paperclip, () => this.OpenSidePanel(new AdditionalFilesSidePanelFragment()));
            this.OnClick(Resource.Id.readerMenu_logout, this.ViewModel.Logout);
            this.OnClick(Resource.Id.reader_previousChapter, () => this.StepChapter(-1));
            this.OnClick(Resource.Id.reader_nextChapter, () => this.StepChapter(1));

            this.OpenBook();
        }

        protected override void OnPause()
        {
            base.OnPause();
            this.ViewModel?.PauseReceiveUserContentTimer();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (this.ViewModel?.BookOpeningResult != null)
            {
                this.ViewModel.StartRecieveUserContentTimer();
            }
        }

        protected override void OnDestroy()
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.OnBookLoaded -= this.HandleBookLoaded;
                this.ViewModel.OnOpenMailClient -= this.HandleOpenMailClient;
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Opens the downloaded book file; without the file, the book already unpacked in the cache.
        /// </summary>
        private async void OpenBook()
        {
            if (File.Exists(this.Arguments.BookPath))
            {
                using (var stream = File.OpenRead(this.Arguments.BookPath))
                {
                    await this.ViewModel.OpenBook(stream);
                }
            }
            else
            {
                await this.ViewModel.OpenBook(this.Arguments.BookshelfBook.Id.ToString());
            }
        }

        private async void StepChapter(int step)
        {
            var chapter = this.ViewModel.CurrentChapter + step;
            if (chapter >= 1 && chapter <= this.ViewModel.BookChapterCount)
            {
                await this.ViewModel.LoadChapter(chapter);
            }
        }

        private void OnClick(int viewId, Action action)
        {
            FindViewById(viewId).Click += (sender, e) => action();
        }

        private void HandleBookLoaded()
        {
            RunOnUiThread(() => this.Title = this.ViewModel.BookOpeningResult.Book.Title);
        }

        private void HandleOpenMailClient(string url)
        {
            var intent = new Intent(Intent.ActionSendto, global::Android.Net.Uri.Parse(url));
            StartActivity(Intent.CreateChooser(intent, string.Empty));
        }

        /// <summary>
        /// Serves the book's images (ReaderWebViewClient) and hands the page's navigations to
        /// <see cref="HandleLink"/>.
        /// </summary>
        private class ReaderLinkClient : ReaderWebViewClient
        {
            private readonly ReaderActivity activity;

            public ReaderLinkClient(ReaderActivity activity)
            {
                this.activity = activity;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                return this.activity.HandleLink(url) || base.ShouldOverrideUrlLoading(view, url);
            }
        }
    }
}
