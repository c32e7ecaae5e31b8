/*
 * Shows the news feed of a NewsViewModel and switches between the list, a loading panel and an
 * offline panel as the view model raises events. Handlers are attached in OnResume and detached in
 * OnPause. Each resume starts a background fetch whose results arrive through those events. Every
 * handler makes its view changes on the UI thread.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.Views.Components;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Galnevo.Android.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using System;
using System.Threading.Tasks;

namespace Galnevo.Android.Views.Fragments
{
    public class NewsFeedFragment : BaseFragment<NewsViewModel>
	{
        private NewsFeedAdapter newsFeedAdapter;

        [FindView(Resource.Id.newsFeed_newsList)]
        private ListView newsList;
        [FindView(Resource.Id.newsFeed_loading)]
        private LinearLayout newsProgressLayout;
        [FindView(Resource.Id.newsFeed_offline)]
        private LinearLayout offlineLayout;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.fragment_newsfeed, container, false);

            return view;
		}

        public override void OnPause()
        {
            base.OnPause();

            // Detaching here mirrors OnResume, so a paused fragment gets no view-model callbacks
            // and a later resume does not attach the handlers twice.
            ViewModel.NewsArrived -= this.HandleNewsArrived;
            ViewModel.NoNewsAvailable -= this.HandleNoNewsAvailable;
            ViewModel.OnOnline -= this.HandleOnOnline;
            ViewModel.OnOffline -= this.HandleOnOffline;

            this.newsList.ItemClick -= this.HandleItemClick;
        }

        public override void OnResume()
        {
            base.OnResume();

            ViewModel.NewsArrived += this.HandleNewsArrived;
            ViewModel.NoNewsAvailable += this.HandleNoNewsAvailable;
            ViewModel.OnOffline += this.HandleOnOffline;
            ViewModel.OnOnline += this.HandleOnOnline;

            this.newsList.ItemClick += this.HandleItemClick;

            // The fetch runs off the UI thread after the handlers are attached, so any events it
            // raises reach this fragment; a failure is logged and reported and leaves the panels
            // as they are.
            Task.Run(async () =>
            {
                try
                {
                    await ViewModel.TriggerNewsAsync();
                }
                catch (Exception ex)
                {
                    var logger = ServiceLocator.GetLogger();
                    logger.Error("An error occured while fetching the news", ex);
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);
                }
            });
        }

        private void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            this.ViewModel.HandleNewsItemClick(e.Position);
        }

        private void HandleNewsArrived()
        {
            CommonFunctionHelper.RunOnUiThread(() =>
            {
                var activity = this.Activity;
                // The callback can arrive after the fragment has left its activity; in that case
                // the update is skipped.
                if (activity == null)
                    return;

                // Copies the view model's items so the adapter holds its own list. The first
                // arrival creates and attaches the adapter, and later ones swap its data.
                var newsItems = new List<News>(this.ViewModel.News);
                if (this.newsFeedAdapter == null)
                {
                    this.newsFeedAdapter = new NewsFeedAdapter(this.Activity, Resource.Layout.component_newsfeed_entry, newsItems, ViewModel.PrettyFateFormatter);
                    this.newsList.Adapter = this.newsFeedAdapter;
                }
                else
                    this.newsFeedAdapter.UpdateList(newsItems);

                this.newsList.Visibility = ViewStates.Visible;
                this.offlineLayout.Visibility = ViewStates.Gone;
                this.newsProgressLayout.Visibility = ViewStates.Gone;
            });
        }

        private void HandleNoNewsAvailable()
        {
            CommonFunctionHelper.RunOnUiThread(() =>
            {
                // The list's visibility is left unchanged here, so news that is already shown
                // stays visible along with the offline panel.
                this.offlineLayout.Visibility = ViewStates.Visible;
                this.newsProgressLayout.Visibility = ViewStates.Gone;
            });
        }

        private void HandleOnOffline()
        {
            CommonFunctionHelper.RunOnUiThread(() =>
            {
                this.newsList.Visibility = ViewStates.Gone;
                this.offlineLayout.Visibility = ViewStates.Visible;
                this.newsProgressLayout.Visibility = ViewStates.Gone;
            });
        }

        private void HandleOnOnline()
        {
            CommonFunctionHelper.RunOnUiThread(() =>
            {
                this.offlineLayout.Visibility = ViewStates.Gone;
                // Going online shows the loading panel, which stays until a news, no-news or
                // offline event hides it.
                this.newsProgressLayout.Visibility = ViewStates.Visible;
            });
        }
    }
}
