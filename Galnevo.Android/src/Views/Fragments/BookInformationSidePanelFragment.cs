/*
 * Reader side panel that shows the opened book's title, short name, version, authors and abstract,
 * taken from the ReaderActivity view model. The close button is hidden in portrait mode. If
 * reading any of these values throws, the panel is closed instead of shown.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Galnevo.Android.BaseMvvm;
using Galnevo.PCL.BaseMvvm;
using System;
using Galnevo.Android.Views.Activities;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Fragments
{
    public class BookInformationSidePanelFragment : ReaderSidePanelFragment
    {
        private ReaderViewModel readerViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return inflater.Inflate(Resource.Layout.BookInformationSidePanel, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The hosting activity must be a ReaderActivity for this cast to give a view model.
            readerViewModel = (Activity as ReaderActivity).ViewModel;

            var closeButton = view.FindViewById<ImageView>(Resource.Id.SideBar_Close);
            closeButton.Click += HandleCloseButton;

            // Same orientation rule as the other side panels: no close button in portrait.
            if (Views.Components.CommonFunctionHelper.IsPortraitMode())
            {
                closeButton.Visibility = ViewStates.Gone;
            }
            else
            {
                closeButton.Visibility = ViewStates.Visible;
            }

            // Fields are filled in order, so those set before an exception keep their values.
            try
            {
                view.FindViewById<TextView>(Resource.Id.BookInfo_Title).Text = readerViewModel.BookOpeningResult.Book.Title;
                view.FindViewById<TextView>(Resource.Id.BookInfo_Identifier).Text = readerViewModel.BookOpeningResult.Book.Shortname;
                // Version and author lines are the localized label, a space, then the value.
                view.FindViewById<TextView>(Resource.Id.BookInfo_Version).Text = Resources.GetString(Resource.String.BookInfo_Version) + " " +
                    readerViewModel.BookOpeningResult.Book.BookVersion;
                view.FindViewById<TextView>(Resource.Id.BookInfo_Author).Text = Resources.GetString(Resource.String.BookInfo_Authors) + " " +
                    readerViewModel.GetAllReceivedAuthors();
                view.FindViewById<TextView>(Resource.Id.BookInfo_Abstract).Text = readerViewModel.GetAbstractAsNormalText();
            }
            // catch all exceptions from PCL project
            catch (Exception)
            {
                (Activity as ReaderActivity).CloseSidePanel(false);
            }
        }
    }
}
