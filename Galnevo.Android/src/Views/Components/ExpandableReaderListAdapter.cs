/*
 * Feeds an Android expandable list with groups of reader items. Each group row shows a title and
 * an up or down chevron, and each child row shows an item's message, hint and added date. Child
 * rows show a bottom detail section with a trash-can icon only for user-authored items whose
 * owning fragment is neither of the two side-panel types. Tapping the icon reaches this adapter's
 * OnClick, which reads the group and child position stored in the icon's Tag and raises
 * OnTrashCanClick. UpdateList replaces the data and ClearList empties it, and both refresh the
 * view.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Galnevo.Android.Views.Fragments;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Views.Components
{
	public class ExpandableReaderListAdapter : BaseExpandableListAdapter,  View.IOnClickListener
    {
	    private readonly Activity context;
        private List<ExpandableListParentItem> readerParentItems;
	    /// <summary>
	    /// Type of the owning fragment; compared against the contents and search side-panel
	    /// fragment types to hide the trash-can section.
	    /// </summary>
	    private readonly Type parentClass;

	    /// <summary>
	    /// Raised with the group and child position of the child whose trash-can icon was tapped.
	    /// </summary>
	    public event Action<int, int> OnTrashCanClick;

		public ExpandableReaderListAdapter(Activity context, List<ExpandableListParentItem> readerParentItems, Type parentClass) : base()
		{
			this.context = context;
			this.readerParentItems = readerParentItems;
			this.parentClass = parentClass;
		}

		public override int GroupCount
		{
			get { return readerParentItems.Count; }
		}

		/// <summary>
		/// Ids are plain positions (see GetGroupId and GetChildId), so they shift whenever the list
		/// changes.
		/// </summary>
		public override bool HasStableIds
		{
			get { return false; }
		}

		public void ClearList()
        {
            // Clears the stored list in place; until UpdateList replaces it, that is the caller's
            // own list object, which is emptied as well.
            this.readerParentItems.Clear();
            this.NotifyDataSetChanged();
        }

		/// <summary>
		/// Returns null; item data is exposed through GetReaderListItemAtPosition instead.
		/// </summary>
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
		{
			return null;
		}

		public override long GetChildId(int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
		    // A recycled row may be passed in, so each visibility and text below is assigned
		    // explicitly in both branches.
		    var currentView = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.Reader_Highlights_Child, null);

		    var requiresRecalculation = false;

            var trashCanBin = currentView.FindViewById<ImageView>(Resource.Id.TrashCanBin);

            // Example: a user-authored item listed by a ContentsSidePanelFragment still has its
            // section hidden, since any one of the three conditions is enough.
            if (parentClass == typeof(ContentsSidePanelFragment) || parentClass == typeof(SearchSidePanelFragment) || readerParentItems[groupPosition].ReaderListItems[childPosition].AuthorType != AuthorType.User)
            {
                // Invisible, not Gone, so the section keeps its space in the row.
                currentView.FindViewById<LinearLayout>(Resource.Id.BottomDetailSection).Visibility = ViewStates.Invisible;

                requiresRecalculation = true;
            }
            else
            {
                currentView.FindViewById<LinearLayout>(Resource.Id.BottomDetailSection).Visibility = ViewStates.Visible;

                trashCanBin.SetOnClickListener(this);

                // The position is rewritten on every bind because a recycled row may now show a
                // different child.
                trashCanBin.Tag = new ExpandableListPosition(groupPosition, childPosition);
            }
		    var highlightText = currentView.FindViewById<TextView>(Resource.Id.HighlightText);
		    var highlightHint = currentView.FindViewById<TextView>(Resource.Id.HighlightHint);
		    var highlightDate = currentView.FindViewById<TextView>(Resource.Id.HighlightDate);

            highlightText.TextFormatted = Html.FromHtml(readerParentItems[groupPosition].ReaderListItems[childPosition].Message);
            highlightHint.TextFormatted = Html.FromHtml(readerParentItems[groupPosition].ReaderListItems[childPosition].Hint);
            highlightDate.Text = readerParentItems[groupPosition].ReaderListItems[childPosition].Added;

            var views = new List<TextView> {highlightText, highlightHint, highlightDate};
            foreach (var textView in views)
            {
                // Empty text views collapse with Gone so they take no space; the flag is set only
                // when a visibility actually changes.
                if (textView.Text == String.Empty)
                {
                    if (textView.Visibility != ViewStates.Gone)
                    {
                        textView.Visibility = ViewStates.Gone;
                        requiresRecalculation = true;
                    }
                }
                else
                {
                    if (textView.Visibility != ViewStates.Visible)
                    {
                        textView.Visibility = ViewStates.Visible;
                        requiresRecalculation = true;
                    }
                }
            }

		    // A changed row layout triggers a data-set change notification so the list lays out
		    // its rows again.
		    if (requiresRecalculation)
                this.NotifyDataSetChanged();

            return currentView;
		}

		public override int GetChildrenCount(int groupPosition)
		{
            // An out-of-range group position or a null ReaderListItems is logged and reported, and
            // the group shows no children.
            try
            {
                return readerParentItems[groupPosition].ReaderListItems.Count;
            }
            catch (Exception ex)
            {
                var logger = ServiceLocator.GetLogger();
                logger.Error("Exception caught in GetChildrenCount", ex);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ex);

                return 0;
            }
        }

		public override Java.Lang.Object GetGroup(int groupPosition)
		{
			return null;
		}

		public override long GetGroupId(int groupPosition)
		{
			return groupPosition;
		}

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
            var currentView = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.Reader_Highlights_Parent, null);

            var arrowImageView = currentView.FindViewById<ImageView>(Resource.Id.ArrowImageView);

            // Chevron points up while the group is expanded and down while it is collapsed.
            if (isExpanded)
            {
                arrowImageView.SetImageResource(Resource.Drawable.ic_chevron_up);
            }
            else
            {
                arrowImageView.SetImageResource(Resource.Drawable.ic_chevron_down);
            }

            var titleTextField = currentView.FindViewById<TextView>(Resource.Id.TitleTextField);
            titleTextField.Text = readerParentItems[groupPosition].Title;

            return currentView;
		}

	    public ExpandableListChildItem GetReaderListItemAtPosition(int groupPosition, int childPosition)
	    {
	        // No guard here, unlike GetChildrenCount: positions outside the current lists throw.
	        return readerParentItems[groupPosition].ReaderListItems[childPosition];
	    }

		public override bool IsChildSelectable(int groupPosition, int childPosition)
		{
			return true;
		}

	    public void OnClick(View v)
	    {
	        // Only views whose Tag is an ExpandableListPosition raise the event; other clicks are
	        // ignored.
	        ExpandableListPosition position = v.Tag as ExpandableListPosition;

            if (position != null)
                OnTrashCanClick?.Invoke(position.GroupPosition, position.ChildPosition);
	    }

        public void UpdateList(List<ExpandableListParentItem> newReaderParentItems)
        {
           // Keeps the passed list by reference rather than copying it, so later changes to that
           // list show after the next refresh.
           readerParentItems = newReaderParentItems;
           NotifyDataSetChanged();
        }
	}

	/// <summary>
	/// Derives from Java.Lang.Object so an instance can be stored in View.Tag, which holds a Java
	/// object.
	/// </summary>
	public class ExpandableListPosition : Java.Lang.Object
	{
	    public int ChildPosition { get; set; }
	    public int GroupPosition { get; set; }

	    public ExpandableListPosition (int groupPosition, int childPosition)
	    {
	        GroupPosition = groupPosition;
	        ChildPosition = childPosition;
	    }
	}
}
