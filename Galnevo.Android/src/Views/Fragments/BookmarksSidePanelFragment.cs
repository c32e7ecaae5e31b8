/*
 * Shows the reader's bookmarks in an expandable side panel and keeps that panel in step with the
 * reader view model. OnViewCreated takes the view model from the hosting ReaderActivity, builds
 * the adapter from its bookmarks and subscribes one change handler to both the new-bookmark and
 * deleted-bookmark events; OnDestroy removes both subscriptions. Tapping a child loads its
 * chapter, then jumps to its start id. The trash icon deletes on a background task and first
 * records a group position, which the change handler uses while it rebuilds the list and restores
 * each group's expanded state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.Views.Components;
using Galnevo.Android.Views.Activities;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Views.Fragments
{
    public class BookmarksSidePanelFragment : ReaderSidePanelFragment
    {
        private ExpandableListView bookmarksSidePanelListView;
        private ExpandableReaderListAdapter expandableReaderListAdapter;
        /// <summary>
        /// Group index whose saved expanded flag HandleOnBookmarkChange drops. HandleTrashCanClick
        /// sets it only when child 0 is deleted, sets it to null otherwise, and the change handler
        /// clears it after use.
        /// </summary>
        private int? lastDeletedItemPosition;
        private ReaderViewModel readerViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return inflater.Inflate(Resource.Layout.BookmarksSidePanel, container, false);
        }

        public override void OnDestroy()
        {
            // Detaches the handler attached in OnViewCreated, so the view model stops calling into
            // this fragment after it is destroyed.
            readerViewModel.OnNewBookmarks -= HandleOnBookmarkChange;
            readerViewModel.OnBookmarksDeleted -= HandleOnBookmarkChange;
            base.OnDestroy();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Precondition: the host is a ReaderActivity, whose view model is the single source of
            // bookmarks and navigation.
            readerViewModel = (Activity as ReaderActivity).ViewModel;

            var closeButton = view.FindViewById<ImageView>(Resource.Id.bookmarksPanelCloseButton);
            closeButton.Click += HandleCloseButton;

            // Portrait mode hides the close button; in that mode a child click closes the panel
            // itself.
            if (CommonFunctionHelper.IsPortraitMode())
            {
                closeButton.Visibility = ViewStates.Gone;
            }
            else
            {
                closeButton.Visibility = ViewStates.Visible;
            }

            bookmarksSidePanelListView = view.FindViewById<ExpandableListView>(Resource.Id.bookmarksSidePanelListView);

            List<ExpandableListParentItem> parentListItems;
            // Null bookmarks give an empty list instead of going through the conversion.
            if (readerViewModel.Bookmarks == null)
            {
                parentListItems = new List<ExpandableListParentItem>();
            }
            else
            {
                parentListItems = ExpandableListParentItem.ConvertToReaderParentItems(
                    readerViewModel.Bookmarks,
                    readerViewModel.GetTitleForChapter,
                    readerViewModel.LocalizationProvider.GetLocalizedTextByName);
            }

            expandableReaderListAdapter = new ExpandableReaderListAdapter(Activity, parentListItems, typeof(BookmarksSidePanelFragment));
            expandableReaderListAdapter.OnTrashCanClick += HandleTrashCanClick;
            bookmarksSidePanelListView.SetAdapter(expandableReaderListAdapter);

            bookmarksSidePanelListView.ChildClick += HandleExpandableListViewChildClick;

            var expandCollapseToggleButton = view.FindViewById<ImageView>(Resource.Id.expandCollapseBookmarkToggleButton);
            expandCollapseToggleButton.Click += (sender, e) => HandleExpandCollapseToggleButtonClick(bookmarksSidePanelListView, expandableReaderListAdapter, expandCollapseToggleButton);

            readerViewModel.OnNewBookmarks += HandleOnBookmarkChange;

            readerViewModel.OnBookmarksDeleted += HandleOnBookmarkChange;
        }

        private async void HandleExpandableListViewChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            ExpandableListChildItem selectedBookmark = expandableReaderListAdapter
                .GetReaderListItemAtPosition(e.GroupPosition, e.ChildPosition);

            // Awaited in order: the chapter loads first, then the reader moves to the bookmark's
            // StartId.
            await readerViewModel.LoadChapter(selectedBookmark.ChapterNumber);

            await readerViewModel.GoTo(selectedBookmark.StartId);

            if (CommonFunctionHelper.IsPortraitMode())
            {
                (Activity as ReaderActivity).CloseSidePanel(true);
            }
        }

        private void HandleOnBookmarkChange()
        {
            // Saves each current group's expanded flag before UpdateList replaces the data.
            var isExpanded = new List<bool>();
            for (int i = 0; i < expandableReaderListAdapter.GroupCount; i++)
            {
                isExpanded.Add(bookmarksSidePanelListView.IsGroupExpanded(i));
            }

            // A stored position outside the saved flags throws here. The exception is logged and
            // reported, and the rebuild below still runs.
            try
            {
                if (lastDeletedItemPosition != null)
                {
                    isExpanded.Remove(isExpanded[lastDeletedItemPosition.Value]);
                    lastDeletedItemPosition = null;
                }
            }
            catch (Exception e)
            {
                Log.Debug(Tag, "Can't remove " + lastDeletedItemPosition.Value + " of the List isExpanded, more info: " + e + " " + e.StackTrace);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e);
            }

            // The change events can fire from the Task.Run in HandleTrashCanClick, so the adapter
            // update and group expansion are posted to the UI thread.
            Activity.RunOnUiThread(() =>
            {
                expandableReaderListAdapter.UpdateList(ExpandableListParentItem.ConvertToReaderParentItems(
                    readerViewModel.Bookmarks,
                    readerViewModel.GetTitleForChapter,
                    readerViewModel.LocalizationProvider.GetLocalizedTextByName));

                // Reapplies the flags by index. Example: flags [true, false, true] and the only
                // bookmark of group 0 deleted with position 0 leave [false, true], so the old
                // group 1 stays collapsed at index 0 and the old group 2 stays expanded at index
                // 1.
                for (int i = 0; i < isExpanded.Count; i++)
                {
                    if (isExpanded[i])
                    {
                        bookmarksSidePanelListView.ExpandGroup(i);
                    }
                    else
                    {
                        bookmarksSidePanelListView.CollapseGroup(i);
                    }
                }
            });
        }

        private void HandleTrashCanClick(int groupPosition, int childPosition)
        {
            // Runs the deletion off the UI thread. Nothing awaits this task, so its exceptions are
            // caught inside it.
            Task.Run(async () =>
            {
                try
                {
                    var selectedBookmark = expandableReaderListAdapter
                        .GetReaderListItemAtPosition(groupPosition, childPosition);

                    // Only deleting the first child records the group position; any other child
                    // clears it.
                    if(childPosition == 0)
                    {
                        lastDeletedItemPosition = groupPosition;
                    }
                   else
                    {
                        lastDeletedItemPosition = null;
                    }
                    await readerViewModel.DeleteBookmarkAsync(selectedBookmark.Id);
                }
                catch (Exception exception)
                {
                    var logger = ServiceLocator.GetLogger();
                    logger.Error("An error occured in HandleTrashCanClick (Bookmark)", exception);
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(exception);
                }
            });
        }
    }
}
