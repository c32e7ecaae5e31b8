/*
 * Shows the opened book's table of contents as an expandable list in the reader's side panel, with
 * one group per chapter entry from the book and its items as children. OnViewCreated takes the
 * ReaderViewModel from the hosting ReaderActivity and builds the list from the book's chapters.
 * OnResume and the expand/collapse toggle then use the view model's CurrentChapter to scroll the
 * list. Tapping a child closes the panel and moves the reader to that entry.
 */
using System;
using Android.Runtime;
using Android.Util;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using System.Threading.Tasks;
using Android.Views;
using Android.OS;
using Android.Widget;

namespace Galnevo.Android.Views.Fragments
{
    public class ContentsSidePanelFragment : ReaderSidePanelFragment
    {
        private ExpandableListView contentsSidePanelListView;
        private ExpandableReaderListAdapter expandableReaderListAdapter;
        private ImageView expandCollapseToggleButton;
        private ReaderViewModel readerViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return inflater.Inflate(Resource.Layout.side_panel_contents, container, false);

        }
        public override void OnResume()
        {
            base.OnResume();
            // readerViewModel is assigned in OnViewCreated, which the fragment lifecycle runs
            // before OnResume. Subtracting one turns the chapter number into a group index, so
            // chapter 1 gives 0, which ScrollToPosition ignores.
            ScrollToPosition(readerViewModel.CurrentChapter - 1);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            readerViewModel = ((ReaderActivity)Activity).ViewModel;
            var closeSidePanelButton = view.FindViewById<ImageView>(Resource.Id.sidePanelCloseButton);
            closeSidePanelButton.Click += HandleCloseButton;

            if (CommonFunctionHelper.IsPortraitMode())
            {
                closeSidePanelButton.Visibility = ViewStates.Gone;
            }
            else
            {
                closeSidePanelButton.Visibility = ViewStates.Visible;
            }
            contentsSidePanelListView = view.FindViewById<ExpandableListView>(Resource.Id.sidepanel_listview);

            // If converting the chapters throws, the panel is closed and setup stops. The adapter
            // then stays null and neither the child-click nor the toggle handler is attached.
            try
            {
                expandableReaderListAdapter = new ExpandableReaderListAdapter(Activity, ExpandableListParentItem.ConvertToReaderParentItems(readerViewModel.BookOpeningResult.Book.Chapters), typeof(ContentsSidePanelFragment));

            }
            catch (Exception)
            {
                (Activity as ReaderActivity).CloseSidePanel(false);
                return;
            }
            contentsSidePanelListView.SetAdapter(expandableReaderListAdapter);
            contentsSidePanelListView.ChildClick += HandleExpandableListViewChildClick;

            expandCollapseToggleButton = view.FindViewById<ImageView>(Resource.Id.expandCollapseToggle);
            expandCollapseToggleButton.Click += HandleToggleButtonClick;
        }

        private async void HandleExpandableListViewChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // The item is read before the panel closes, so the group and child positions still
            // refer to the list that was tapped.
            var readerListChildItem = expandableReaderListAdapter.GetReaderListItemAtPosition(e.GroupPosition, e.ChildPosition);
            readerViewModel.InformationDialog.ShowWait(GetString(Resource.String.LoadingChapterText));
            (Activity as ReaderActivity).CloseSidePanel(true);
            // A fixed two-second pause runs while the wait message is shown. The message is hidden
            // before the chapter is loaded and the reader jumps to the entry's start id.
            await Task.Delay(2000);

            readerViewModel.InformationDialog.HideWait();
            await readerViewModel.LoadChapter(readerListChildItem.ChapterNumber);
            await readerViewModel.GoTo(readerListChildItem.StartId);
        }

        private void HandleToggleButtonClick(object sender, EventArgs e)
        {
            // The shared base helper does the expand or collapse, and its boolean result selects
            // how the current chapter's flat list position is computed.
            var result = HandleExpandCollapseToggleButtonClick(contentsSidePanelListView, expandableReaderListAdapter, expandCollapseToggleButton);
            int scrollToPosition = 0;
            if (result)
            {
                // When the result is true, the loop counts groups in i and adds the child counts
                // of the groups passed before the current chapter, then adds i for the group rows.
                // For example, with CurrentChapter 3 and child counts 4, 2, 5, the sum is 4+2=6,
                // the loop breaks at i=3, and the position is 9. With no chapters the position is
                // 0, so no scroll happens.
                var listGrouping = ExpandableListParentItem.ConvertToReaderParentItems(readerViewModel.BookOpeningResult.Book.Chapters);
                int i = 0;
                foreach (var parent in listGrouping)
                {
                    i++;
                    if (i >= readerViewModel.CurrentChapter)
                        break;
                    scrollToPosition += parent.ReaderListItems.Count;
                }
                scrollToPosition += i;
            }
            else
            {
                // Otherwise each chapter takes one row, so the group index alone is the position.
                scrollToPosition = readerViewModel.CurrentChapter - 1;
            }
            ScrollToPosition(scrollToPosition, true);
        }

        /// <summary>
        /// Only positive positions scroll, so 0 and negative values leave the list where it is.
        /// </summary>
        private void ScrollToPosition(int position, bool animated = false)
        {
            Log.Debug("content list", "scroll to: " + position);
            if (position > 0)
            {
                if (animated)
                {
                    // Post queues the smooth scroll on the view's message queue, so it runs after
                    // the work already waiting there, such as handling the toggle. The 80 is the
                    // pixel offset from the top.
                    contentsSidePanelListView.Post(() => contentsSidePanelListView.SmoothScrollToPositionFromTop(position, 80));
                }
                else
                {
                    contentsSidePanelListView.SetSelection(position);
                }
            }
        }

    }
}
