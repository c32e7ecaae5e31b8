using Android.App;
using Android.Views;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.BaseMvvm;

namespace Galnevo.Android.Views.Activities
{
    /// <summary>
    /// The reader screen, so far only what its side panels use: the view model and closing the
    /// side panel.
    /// </summary>
    [Activity(Label = "Galnevo")]
    public class ReaderActivity : BaseActivity<ReaderViewModel, ReaderArguments>
    {
        /// <summary>
        /// Hides the side panel container; animated tells whether the panel slides out or
        /// disappears at once.
        /// </summary>
        public void CloseSidePanel(bool animated)
        {
            var sidePanel = FindViewById(Resource.Id.sidePanel);
            if (sidePanel != null)
            {
                sidePanel.Visibility = ViewStates.Gone;
            }
        }
    }
}
