/*
 * Runs an in-book search side panel. A query typed in the edit box is checked against a minimum
 * length, then content and annotation searches run through the shared ReaderViewModel as a
 * fire-and-forget action. Results fill two expandable lists, one for book text and one for notes,
 * and two tab buttons switch between them. The view model keeps the last query, the stored results
 * and the active tab, so OnViewCreated can refill the panel from whatever it holds. Tapping a
 * result loads its chapter and jumps to its start id. List updates are posted back to the UI
 * thread only while the activity and view still exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;

namespace Galnevo.Android.Views.Fragments
{
    public class SearchSidePanelFragment : ReaderSidePanelFragment, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Passed to both result converters, so matched words inside each list item are wrapped in
        /// this font markup.
        /// </summary>
        const string MarkedStartTag = "<font color=red><b>";
        const string MarkedEndTag = "</b></font>";

        /// <summary>
        /// Each adapter is created empty in OnViewCreated and refilled with UpdateList after every
        /// search or restore. The book adapter feeds the content list, and the notes adapter feeds
        /// the annotation list.
        /// </summary>
        ExpandableReaderListAdapter expandableReaderBookListAdapter;
        ExpandableReaderListAdapter expandableReaderNotesListAdapter;

        /// <summary>
        /// Taken from the hosting activity by a cast in OnViewCreated, so this fragment must sit in
        /// a ReaderActivity or the cast throws InvalidCastException.
        /// </summary>
        ReaderViewModel readerViewModel;

        ExpandableListView searchSidePanelBookListView;
        ExpandableListView searchSidePanelNotesListView;
        EditText searchSidePanelSearchEditView;
        Button tabBookButton;
        Button tabNotesButton;

        /// <summary>
        /// Only inflates the layout; all lookups and wiring happen in OnViewCreated. attachToRoot
        /// is false because the fragment machinery adds the returned view to the container itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return inflater.Inflate(Resource.Layout.sidepanel_search, container, false);
        }

        /// <summary>
        /// Receives editor actions from the search box and handles only the Search action. With a
        /// minimum length of 3, typing "ab" shows the error toast and returns false, so the event
        /// is not consumed. A valid query is stored, searched and returns true.
        /// </summary>
        public bool OnEditorAction(TextView v, global::Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            if (actionId == global::Android.Views.InputMethods.ImeAction.Search)
            {
                if (v.Text.Length < readerViewModel.SearchConfiguration.MinimumAllowedQueryLength)
                {
                    var message = string.Format(Resources.GetString(Resource.String.errorSearchFor), readerViewModel.SearchConfiguration.MinimumAllowedQueryLength);
                    Toast.MakeText(Activity, message, ToastLength.Long).Show();

                    return false;
                }

                // Stored before searching because SearchForWord reads the query from the view
                // model, not from the text box.
                readerViewModel.LastSearchWord = v.Text;
                CommonFunctionHelper.DismissKeyboard();

                SearchForWord();
                return true;
            }
            return false;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            readerViewModel = ((ReaderActivity)Activity).ViewModel;

		    // close btn
		    var closeButton = view.FindViewById<ImageView>(Resource.Id.sidepanel_close_view);
            closeButton.Click += HandleCloseButton;

		    // hide or show the close btn
		    if (CommonFunctionHelper.IsPortraitMode ())
		    {
		        // Hidden in portrait, where the result click handlers close the panel themselves
		        // after navigating.
		        closeButton.Visibility = ViewStates.Gone;
		    }
		    else 
		    {
		        closeButton.Visibility = ViewStates.Visible;
		    }

		    // clear button
		    var clearSearchButton = view.FindViewById<ImageView> (Resource.Id.sidepanel_clear_search_image_view);
		    clearSearchButton.Click += HandleClearSearchTrashCanClick;

		    // search button ("Suchen")
		    var searchButton = view.FindViewById<Button> (Resource.Id.sidepanel_search_button);
            searchButton.Click += (object sender, EventArgs e) => HandleSearch();

            // edit box text field
            searchSidePanelSearchEditView = view.FindViewById<EditText>(Resource.Id.sidepanel_search_edit_view);
            // Routes the keyboard's Search key to OnEditorAction, which applies the same length
            // check and search path as the search button.
            searchSidePanelSearchEditView.SetOnEditorActionListener(this);
		    searchSidePanelSearchEditView.Focusable = true;

		    // buttons for buch/notizen
		    tabBookButton = view.FindViewById<Button> (Resource.Id.sidepanel_search_tabbar_buch_button);
		    tabBookButton.Click += HandleTabBookClick;
		    tabNotesButton = view.FindViewById<Button> (Resource.Id.sidepanel_search_tabbar_notizen_button);
		    tabNotesButton.Click += HandleTabNotesClick;

            searchSidePanelBookListView = view.FindViewById<ExpandableListView>(Resource.Id.sidepanel_book_listview);
            searchSidePanelNotesListView = view.FindViewById<ExpandableListView>(Resource.Id.sidepanel_notes_listview);

            // Both adapters start with empty lists so the list views have adapters before any
            // result exists. Stored results are filled in further down.
            expandableReaderBookListAdapter = new ExpandableReaderListAdapter(Activity, new List<ExpandableListParentItem>(), typeof(SearchSidePanelFragment));
            expandableReaderNotesListAdapter = new ExpandableReaderListAdapter(Activity, new List<ExpandableListParentItem>(), typeof(SearchSidePanelFragment));

            searchSidePanelBookListView.SetAdapter(expandableReaderBookListAdapter);
			searchSidePanelBookListView.ChildClick += HandleExpandableBookListViewChildClick;
			searchSidePanelNotesListView.SetAdapter(expandableReaderNotesListAdapter);
            searchSidePanelNotesListView.ChildClick += HandleExpandableNotesListViewChildClick;

            // expand / collapse button
            var expandCollapseToggleButton = view.FindViewById<ImageView>(Resource.Id.expand_collapse_toggle_button);
            // Acts on whichever list is currently shown, chosen by the same
            // IsSearchNotesButtonActive flag that UpdateTabStates uses to pick the visible list.
            expandCollapseToggleButton.Click += (sender, e) =>
            {
                if (readerViewModel.IsSearchNotesButtonActive)
                {
                    HandleExpandCollapseToggleButtonClick(searchSidePanelNotesListView, 
                                                                    expandableReaderNotesListAdapter,
                                                                    expandCollapseToggleButton);
                }
                else
                {
                    HandleExpandCollapseToggleButtonClick(searchSidePanelBookListView, 
                                                                    expandableReaderBookListAdapter,
                                                                    expandCollapseToggleButton);
                }
            };

            // Applies the tab remembered in the view model, so the panel reopens on the last
            // chosen tab.
            UpdateTabStates();

            searchSidePanelSearchEditView.Enabled = true;
            searchSidePanelSearchEditView.Hint = Activity.GetText(Resource.String.searchFor);
            searchSidePanelSearchEditView.RequestFocus();

            var inputMethodManager = Activity.GetSystemService(global::Android.Content.Context.InputMethodService) as global::Android.Views.InputMethods.InputMethodManager;

            // Forces the soft keyboard open so the user can type at once into the focused search
            // box.
            inputMethodManager.ShowSoftInput(searchSidePanelSearchEditView, global::Android.Views.InputMethods.ShowFlags.Forced);

            // Restores earlier state. Here the tab labels show Count() of the stored result
            // collections, while SearchForWord labels them with the sum of child items after
            // conversion.
            Activity.RunOnUiThread(() =>
            {
                if (readerViewModel.LastContentSearchResult != null)
                {
                    expandableReaderBookListAdapter.UpdateList(ExpandableListParentItem.ConvertToReaderParentItems(readerViewModel.LastContentSearchResult, readerViewModel.GetTitleForChapter,
                                                                                                                    MarkedStartTag, MarkedEndTag));
                    tabBookButton.Text = Resources.GetString(Resource.String.book) + " (" + readerViewModel.LastContentSearchResult.Count() + ")";
                }

                if (readerViewModel.LastAnnotationSearchResult != null)
                {
                    expandableReaderNotesListAdapter.UpdateList(ExpandableListParentItem.ConvertToReaderParentItemsNotes(readerViewModel.LastAnnotationSearchResult, readerViewModel.GetTitleForChapter,
                                                                                                                        MarkedStartTag, MarkedEndTag));
                    tabNotesButton.Text = Resources.GetString(Resource.String.notes) + " (" + readerViewModel.LastAnnotationSearchResult.Count() + ")";
                }

                // Only a non-empty stored word replaces the text, otherwise the hint set above
                // stays visible.
                if (!String.IsNullOrEmpty(readerViewModel.LastSearchWord))
                {
                    searchSidePanelSearchEditView.Text = readerViewModel.LastSearchWord;
                }
            });
        }

        /// <summary>
        /// As an async void event handler, any exception would not reach a caller, so the try/catch
        /// logs it and sends it to the crash report manager. The panel text, both lists, the tab
        /// labels and the view-model fields are reset first, so a later OnViewCreated finds nothing
        /// to restore. The bridge call is awaited last, so if it fails the panel is still cleared.
        /// </summary>
        async void HandleClearSearchTrashCanClick(object sender, EventArgs e)
        {
            try
            {
                searchSidePanelSearchEditView.Text = string.Empty;
                expandableReaderBookListAdapter.ClearList();
                expandableReaderNotesListAdapter.ClearList();
                readerViewModel.LastSearchWord = string.Empty;
                tabBookButton.Text = Resources.GetString(Resource.String.book);
                tabNotesButton.Text = Resources.GetString(Resource.String.notes);
                readerViewModel.LastContentSearchResult = null;
                readerViewModel.LastAnnotationSearchResult = null;
                await readerViewModel.ReaderToJsBridge.AttentionRemoveAsync();
            }
            catch (Exception ex)
            {
                ServiceLocator.GetLogger().Error("An error while clearing the search happened", ex);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex, null);
            }
        }

		/// <summary>
		/// Maps the clicked group and child positions to the stored item in the book adapter. The
		/// chapter load is awaited before GoTo, so navigation runs after the item's chapter has
		/// been loaded.
		/// </summary>
		async void HandleExpandableBookListViewChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
		{
			var readerListChildItem = expandableReaderBookListAdapter.GetReaderListItemAtPosition(e.GroupPosition, e.ChildPosition);

            await readerViewModel.LoadChapter(readerListChildItem.ChapterNumber);
            await readerViewModel.GoTo(readerListChildItem.StartId);

			// when in portrait mode close the side panel after selecting a result
            if (CommonFunctionHelper.IsPortraitMode()) 
            {
                ((ReaderActivity) Activity).CloseSidePanel(true);
            }
		}

        /// <summary>
        /// Same steps as the book handler, but positions are resolved against the notes adapter,
        /// since the notes list view owns this event.
        /// </summary>
        async void HandleExpandableNotesListViewChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            var readerListChildItem = expandableReaderNotesListAdapter.GetReaderListItemAtPosition(e.GroupPosition, e.ChildPosition);

            await readerViewModel.LoadChapter(readerListChildItem.ChapterNumber);
            await readerViewModel.GoTo(readerListChildItem.StartId);

            // when in portrait mode close the side panel after selecting a result
            if (CommonFunctionHelper.IsPortraitMode())
            {
                ((ReaderActivity)Activity).CloseSidePanel(true);
            }
        }

		/// <summary>
		/// The search button's path: it applies the same minimum-length check as OnEditorAction,
		/// reading the text through a fresh lookup by id rather than the stored field.
		/// </summary>
		void HandleSearch()
		{
			var editText = View.FindViewById<EditText> (Resource.Id.sidepanel_search_edit_view);
		    if (editText.Text.Length < readerViewModel.SearchConfiguration.MinimumAllowedQueryLength)
		    {
		        var message = String.Format(Resources.GetString(Resource.String.errorSearchFor), readerViewModel.SearchConfiguration.MinimumAllowedQueryLength);
		        Toast.MakeText(Activity, message, ToastLength.Long).Show();

		        return;
		    }

		    readerViewModel.LastSearchWord = editText.Text;
		    CommonFunctionHelper.DismissKeyboard();

		    SearchForWord();
		}
		 
		/// <summary>
		/// Tab handlers only flip the shared flag and let UpdateTabStates redraw both buttons and
		/// lists.
		/// </summary>
		void HandleTabBookClick(object sender, EventArgs e)
		{
		    readerViewModel.IsSearchNotesButtonActive = false;
		    UpdateTabStates();
		}

		void HandleTabNotesClick(object sender, EventArgs e)
		{
		    readerViewModel.IsSearchNotesButtonActive = true;
		    UpdateTabStates();
		}

        /// <summary>
        /// Shows the progress bar on the UI thread, then runs the work through
        /// IActionTrigger.FireAndForget under the label "API search". Content and annotation
        /// searches run in order, and only the annotation result is stored in the view model.
        /// Highlighting is awaited before the content results are converted. Counts are summed over
        /// child items: two chapter groups holding 3 and 2 hits label the book tab "(5)".
        /// </summary>
        void SearchForWord()
        {
            Activity.RunOnUiThread(() =>
            {
                var progressBar = View.FindViewById<ProgressBar>(Resource.Id.sidepanel_search_progressbar);
                progressBar.Visibility = ViewStates.Visible;
            });
            var actionTrigger = ServiceLocator.Container.GetInstance<IActionTrigger>();
            actionTrigger.FireAndForget(async () =>
            {
                var searchResult = readerViewModel.SearchForContent(readerViewModel.LastSearchWord);
                var annotationSearchResult = readerViewModel.SearchForAnnotation(readerViewModel.LastSearchWord);
                readerViewModel.LastAnnotationSearchResult = annotationSearchResult;

                // highlight the found result in Webview
                await readerViewModel.HighlightSearchResultsAsync(searchResult);

                var readerParentItemsBook = ExpandableListParentItem.ConvertToReaderParentItems(searchResult, readerViewModel.GetTitleForChapter, MarkedStartTag, MarkedEndTag);

                int bookItemsCount = 0;
                foreach (var readerParentItem in readerParentItemsBook)
                {
                    bookItemsCount += readerParentItem.ReaderListItems.Count;
                }

                // process and display search results on the UI tread
                var activity = Activity;
                if (activity == null)
                {
                    return;
                }
                activity.RunOnUiThread(() =>
                {
                    // View is null once the fragment's view is destroyed, and the field lookups
                    // below would then touch stale or missing widgets.
                    if (View == null)
                    {
                        return;
                    }
                    tabBookButton.Text = Resources.GetString(Resource.String.book) + " (" + bookItemsCount + ")";
                    expandableReaderBookListAdapter.UpdateList(readerParentItemsBook);

                    var readerParentItemsNotes = ExpandableListParentItem.ConvertToReaderParentItemsNotes(annotationSearchResult, readerViewModel.GetTitleForChapter,
                                                                                                        MarkedStartTag, MarkedEndTag);
                    var notesItemsCount = 0;
                    foreach (var readerParentItem in readerParentItemsNotes)
                    {
                        notesItemsCount += readerParentItem.ReaderListItems.Count;
                    }
                    tabNotesButton.Text = Resources.GetString(Resource.String.notes) + " (" + notesItemsCount + ")";
                    expandableReaderNotesListAdapter.UpdateList(readerParentItemsNotes);

                    // Hidden only on this path; if either return above is taken, the bar is not
                    // reset here.
                    var progressBar = View.FindViewById<ProgressBar>(Resource.Id.sidepanel_search_progressbar);
                    progressBar.Visibility = ViewStates.Invisible;

                    // With no hits at all, a toast is shown and the current tab is kept. Otherwise
                    // the notes tab is chosen only when the book list is empty: 0 book and 4 notes
                    // selects notes, while 2 book and 4 notes selects book.
                    if (bookItemsCount == 0 && notesItemsCount == 0)
                    {
                        Toast.MakeText(Activity, Resources.GetString(Resource.String.noResults), ToastLength.Short).Show();
                    }
                    else
                    {
                        readerViewModel.IsSearchNotesButtonActive = bookItemsCount == 0;
                        UpdateTabStates();
                    }
                });
            }, "API search");
        }

		/// <summary>
		/// Keeps exactly one list visible and marks its tab with the active background.
		/// SetBackgroundResource(0) removes the background from the other tab.
		/// </summary>
		void UpdateTabStates()
		{
		    if (readerViewModel.IsSearchNotesButtonActive)
		    {
		        tabBookButton.SetBackgroundResource(0);
		        tabNotesButton.SetBackgroundResource(Resource.Drawable.tab_button_active);
		        searchSidePanelBookListView.Visibility = ViewStates.Gone;
		        searchSidePanelNotesListView.Visibility = ViewStates.Visible;
		    }
		    else
		    {
		        tabNotesButton.SetBackgroundResource(0);
		        tabBookButton.SetBackgroundResource(Resource.Drawable.tab_button_active);
		        searchSidePanelNotesListView.Visibility = ViewStates.Gone;
		        searchSidePanelBookListView.Visibility = ViewStates.Visible;
		    }
		}
    }
}
