/*
 * Lists the reader's highlights and notes in an expandable side panel and keeps them in step with
 * the ReaderViewModel. After the view is created, the fragment subscribes to the view model's
 * OnPublishAnnotations event, which OnDestroy removes. It then starts a background fetch of the
 * first annotation list and ties three filter checkboxes to the view model's own, trainer and
 * classmate flags. Each new list replaces the adapter's contents, and the expanded groups and
 * scroll offset are carried across. Tapping an entry moves the reader to it, and the adapter's
 * trash-can action deletes that annotation through the view model.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Components;
using Zenrizo.BRAVITOR.Clients.Core.UI;

using Java.Lang;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core;
using Exception = System.Exception;
using System.Threading.Tasks;

namespace Galnevo.Android.Views.Fragments
{
    public class HighlightSidePanelFragment : ReaderSidePanelFragment
    {
        /// <summary>
        /// The root view is kept so HandleOnPublishAnnotations can look up the filter checkboxes
        /// again after OnViewCreated.
        /// </summary>
        private View highlightsView;
        private ExpandableReaderListAdapter expandableReaderListAdapter;
        private ExpandableListView highlightsNotesSidePanelListView;
        private IPrettyDateFormatter prettyDateFormatter;
        private ReaderViewModel readerViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            prettyDateFormatter = ServiceLocator.Container.GetInstance<IPrettyDateFormatter>();
            return inflater.Inflate(Resource.Layout.side_panel_highlights_notes, container, false);
        }

        public override void OnDestroy()
        {
            // This detaches the handler added in OnViewCreated, so published annotations stop
            // reaching this fragment once it is destroyed.
            readerViewModel.OnPublishAnnotations -= HandleOnPublishAnnotations;
            base.OnDestroy();
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            highlightsView = view;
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

            highlightsNotesSidePanelListView = view.FindViewById<ExpandableListView>(Resource.Id.sidepanel_listview);
            // The list starts with no groups. Contents arrive later through
            // FillListWithAnnotations.
            expandableReaderListAdapter = new ExpandableReaderListAdapter(Activity,  new List<ExpandableListParentItem>(), typeof(HighlightSidePanelFragment));
            expandableReaderListAdapter.OnTrashCanClick += HandleTrashCanClick;
            highlightsNotesSidePanelListView.SetAdapter(expandableReaderListAdapter);
            highlightsNotesSidePanelListView.ChildClick += HandleExpandableListViewChildClick;

            readerViewModel = ((ReaderActivity)Activity).ViewModel;

            readerViewModel.OnPublishAnnotations += HandleOnPublishAnnotations;

            CheckBox checkBoxPersonal = view.FindViewById<CheckBox>(Resource.Id.buttonPersonal);
            CheckBox checkBoxTrainer = view.FindViewById<CheckBox>(Resource.Id.buttonTrainer);
            CheckBox checkBoxClassmate = view.FindViewById<CheckBox>(Resource.Id.buttonClassmate);
            // The checkboxes start from the view model's current filter state, and each click
            // writes its new state back to the matching flag.
            checkBoxPersonal.Checked = readerViewModel.ShowOwnAnnotations;
            checkBoxTrainer.Checked = readerViewModel.ShowTrainerAnnotations;
            checkBoxClassmate.Checked = readerViewModel.ShowClassmateAnnotations;

            checkBoxPersonal.Click += HandleCheckboxPersonal;
            checkBoxTrainer.Click += HandleCheckboxTrainer;
            checkBoxClassmate.Click += HandleCheckboxClassmate;

            ImageView expandCollapseToggleButton = view.FindViewById<ImageView>(Resource.Id.expandCollapseToggle);
            // The helper's boolean result is discarded here, so toggling does not scroll this
            // list.
            expandCollapseToggleButton.Click += (sender,e) => HandleExpandCollapseToggleButtonClick(highlightsNotesSidePanelListView, expandableReaderListAdapter, expandCollapseToggleButton);
            // The initial list is fetched off the UI thread and the task is not awaited. The list
            // stays empty until the fetch and fill complete.
            var task = Task.Run( async () =>
            {
                var annotations = await readerViewModel.GetAnnotationList();               
                FillListWithAnnotations(annotations);                
            });
        }

        /// <summary>
        /// A background task converts the annotations into groups and records the current scroll
        /// state and expanded groups. Then, on the UI thread, it swaps in the new groups and
        /// restores that state.
        /// </summary>
        private void FillListWithAnnotations(List<AnnotationJavaScriptDTO> annotations)
        {
            Task.Run(() =>
            {
                var convertedAnnotations = CommonFunctionHelper.ConvertAnnotationJavaScriptDTOIntoParentList(annotations);
                var index = highlightsNotesSidePanelListView.FirstVisiblePosition;
                var v = highlightsNotesSidePanelListView.GetChildAt(0);
                // top is the first visible row's pixel offset inside the padding. For example, a
                // row with Top -15 and padding 10 gives -25, so SetSelectionFromTop(index, -25)
                // puts that row back where it was, partly scrolled off.
                var top = (v == null) ? 0 : (v.Top - highlightsNotesSidePanelListView.ListPaddingTop);

                // Expanded groups are remembered by index, not by identity. After the update,
                // whatever group now sits at each saved index is expanded.
                List<int> expandedGroups = new List<int>();
                for (int i = 0; i < expandableReaderListAdapter.GroupCount; i++)
                {
                    if (highlightsNotesSidePanelListView.IsGroupExpanded(i))
                    {
                        expandedGroups.Add(i);
                    }
                }

               

                // Adapter changes and expand or scroll calls on the list run on the UI thread.
                Activity.RunOnUiThread(() =>
                {
                    expandableReaderListAdapter.UpdateList(convertedAnnotations);
                    foreach (var i in expandedGroups)
                    {
                        highlightsNotesSidePanelListView.ExpandGroup(i);
                    }
                    // The scroll position is restored after re-expanding, because expanding
                    // changes which row sits at each flat index.
                    highlightsNotesSidePanelListView.SetSelectionFromTop(index, top);
                });
            });
        }



        /// <summary>
        /// The item lookup and the delete run on a background task. Any exception is logged and
        /// sent to the crash report manager instead of reaching the caller.
        /// </summary>
        private void HandleTrashCanClick(int groupPosition, int childPosition)
        {
            Task.Run(async () =>
            {
                try
                {
                    var item = expandableReaderListAdapter.GetReaderListItemAtPosition(groupPosition, childPosition);
                    await readerViewModel.DeleteAnnotationAsync(item.Id);
                }
                catch (Exception e)
                {
                    var logger = ServiceLocator.GetLogger();
                    logger.Error("An error occured in HandleTrashCanClick", e);
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e);
                }
            });
        }

        /// <summary>
        /// This writes the checkbox's new checked state to the classmate flag. The personal and
        /// trainer handlers below do the same for their own flags.
        /// </summary>
        private void HandleCheckboxClassmate(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            readerViewModel.ShowClassmateAnnotations = checkBox.Checked;
        }

        private void HandleCheckboxPersonal(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            readerViewModel.ShowOwnAnnotations=  checkBox.Checked;
        }


        private void HandleCheckboxTrainer(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            readerViewModel.ShowTrainerAnnotations = checkBox.Checked;
        }

        /// <summary>
        /// This loads the entry's chapter and then jumps to its start id. The panel closes only in
        /// portrait, where the close button is hidden, and stays open in landscape.
        /// </summary>
        private async void HandleExpandableListViewChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            var readerListChildItem =
                    expandableReaderListAdapter.GetReaderListItemAtPosition(e.GroupPosition, e.ChildPosition);
            await readerViewModel.LoadChapter(readerListChildItem.ChapterNumber);
            await readerViewModel.GoTo(readerListChildItem.StartId);
            if (CommonFunctionHelper.IsPortraitMode())
            {
                ((ReaderActivity)Activity).CloseSidePanel(true);
            }
        }

        /// <summary>
        /// This re-syncs the checkboxes with the view model's flags on the UI thread, then refills
        /// the list from the published annotations.
        /// </summary>
        private void HandleOnPublishAnnotations(List<AnnotationJavaScriptDTO> annotations)
        {
            Activity.RunOnUiThread(delegate
            {
                try
                {
                    var buttonPersonal = highlightsView.FindViewById<CheckBox>(Resource.Id.buttonPersonal);
                    var buttonTrainer = highlightsView.FindViewById<CheckBox>(Resource.Id.buttonTrainer);
                    var buttonClassmate = highlightsView.FindViewById<CheckBox>(Resource.Id.buttonClassmate);
                    buttonPersonal.Checked = readerViewModel.ShowOwnAnnotations;
                    buttonTrainer.Checked = readerViewModel.ShowTrainerAnnotations;
                    buttonClassmate.Checked = readerViewModel.ShowClassmateAnnotations;
                }
                catch (global::Android.OS.RemoteException e)
                {
                    var logger = ServiceLocator.GetLogger();
                    logger.Error("An error occured in HandleOnPublishAnnotations (Updating the checkboxes)",e);
                    ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e);
                }
            });
            // This is called outside the UI delegate. FillListWithAnnotations does its own
            // background and UI-thread scheduling.
            FillListWithAnnotations(annotations);
        }

    }
}
