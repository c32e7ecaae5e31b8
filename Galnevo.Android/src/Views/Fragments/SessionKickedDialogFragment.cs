/*
 * A non-cancelable error dialog telling the user their session was kicked. Its single OK button
 * casts the hosting activity to IBaseNavigator and navigates to the start view with fresh
 * LanguageArguments.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Fragments
{
    public class SessionKickedDialogFragment : DialogFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetTitle(Resources.GetString(Resource.String.app_errorTitle));
            builder.SetMessage(Resources.GetString(Resource.String.login_sessionkicked));

            builder.SetPositiveButton(Resources.GetString(Resource.String.app_ok), (sender, args) =>
            {
                (Activity as IBaseNavigator).NavigateToView(GalnevoViews.Start, new LanguageArguments(), true, true);
            });
            builder.SetCancelable(false);

            return builder.Create();
        
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
Bundle savedInstanceState)
        {
            // The fragment's default would let back presses close the dialog without navigating,
            // even though the builder itself is non-cancelable.
            Cancelable = false;
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
