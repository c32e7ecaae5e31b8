/*
 * Abstract base for reader side panel fragments. It gives subclasses a close event and a shared
 * expand-all/collapse-all handler whose state lives in the toggle button's string Tag.
 */
using System;
using Android.Widget;
using Zenrizo.BRAVITOR.Common.Infrastructure;
using Galnevo.Android.BaseMvvm;
using Galnevo.Android.Infrastructure;
using Galnevo.Android.Views.Components;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Fragments
{
    public abstract class ReaderSidePanelFragment : BaseFragment<GeneralSidePanelViewModel>, IReaderSidePanel
    {
        /// <summary>
        /// HandleCloseButton raises this, and it is a no-op when nobody has subscribed.
        /// </summary>
        public event Action OnSidePanelClose;

        public void HandleCloseButton(object sender, EventArgs e)
        {
            if (this.OnSidePanelClose != null)
            {
                this.OnSidePanelClose();
            }
        }

        /// <summary>
        /// If the Tag is "collapsed", every group is expanded and the method returns true. Any
        /// other Tag collapses every group and returns false. An empty list returns false and
        /// leaves the button untouched. The Tag must be set beforehand, or ToString throws on null.
        /// </summary>
        public bool HandleExpandCollapseToggleButtonClick(ExpandableListView expandableListView, ExpandableReaderListAdapter expandableReaderListAdapter, ImageView toggleButton)
        {
            if (expandableListView.Count == 0)
            {
                return false;
            }

            if (toggleButton.Tag.ToString() == "collapsed")
            {
                for (var i = 0; i < expandableReaderListAdapter.GroupCount; i++)
                {
                    expandableListView.ExpandGroup(i);
                }

                toggleButton.Tag = "expanded";
                toggleButton.SetImageResource(Resource.Drawable.up);
                return true;
            }
            else
            {
                for (var i = 0; i < expandableReaderListAdapter.GroupCount; i++)
                {
                    expandableListView.CollapseGroup(i);
                }

                toggleButton.Tag = "collapsed";
                toggleButton.SetImageResource(Resource.Drawable.down);
                return false;
            }
        }
    }
}
