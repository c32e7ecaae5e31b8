/*
 * Login start screen that hosts the login and news feed fragments, offers a language menu and asks
 * for confirmation before leaving while downloads are tracked. OnCreate either forwards to the DRM
 * view, when the intent requests it, or logs the user out. Choosing a different language stores
 * the culture on the view model and restarts with the new locale. Login field contents are written
 * to the state bundle as strings and read back on restore.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Widget;
using Galnevo.PCL.ViewModels;

namespace Galnevo.Android.Views.Activities
{
    using global::Android.Views;
    using global::Android.Views.InputMethods;

    using Galnevo.Android.BaseMvvm;
    using Galnevo.Android.Services;
    using Galnevo.Android.Views.Fragments;
    using Galnevo.PCL.BaseMvvm;

    [Activity(
        Label = "Galnevo",
        WindowSoftInputMode = SoftInput.AdjustPan
    )]
    public class StartActivity : BaseActivity<StartViewModel, BaseArguments>
    {
        public override void OnBackPressed()
        {
            // Any tracked download, running or not yet completed, triggers the dialog; Cancel does
            // nothing and confirming finishes the activity and stops the download service.
            if (ViewModel.DownloadManager.AvailableDownloads.Count > 0)
            {
                var builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resources.GetString(Resource.String.Dialog_Warning_ExitGalnevo_Title));
                builder.SetMessage(Resources.GetString(Resource.String.Dialog_Warning_ExitGalnevo_Description));
                builder.SetNegativeButton(Resource.String.Dialog_Cancel, (sender, args) =>
                {
                });
                // The confirm button reuses the dialog title string as its label.
                builder.SetPositiveButton(Resources.GetString(Resource.String.Dialog_Warning_ExitGalnevo_Title), (sender, args) =>
                {
                    // Finish only schedules the activity to close, so the service stop on the next
                    // line still runs.
                    Finish();

                    ViewModel.DownloadManager.StopDownloadService();
                });
                builder.Show();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.Menu_Languages, menu);

            string language = string.Empty;
            // Any culture name not listed, "en-GB" included, falls to the default and shows
            // "ENGLISH"; the default label's position has no effect in a C# switch.
            switch (ViewModel.CultureInfoReslover.CurrentCultureInfo.Name)
            {
                default:
                    language = "ENGLISH";
                    break;
                case "es-ES":
                    language = "ESPANOL";
                    break;
                case "de-DE":
                    language = "DEUTSCH";
                    break;
                case "fr-FR":
                    language = "FRANCAIS";
                    break;
                case "pt-BR":
                    language = "PORTUGUES";
                    break;
                case "ja-JP":
                    language = "日本語";
                    break;
                case "zh-CN":
                    language = "简体中文";
                    break;
            }

            // The language menu item's title shows the currently active language.
            menu.FindItem(Resource.Id.Login_Language).SetTitle(language);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Selecting the top-level language item itself changes nothing.
            if (item.ItemId == Resource.Id.Login_Language)
            {
                return base.OnOptionsItemSelected(item);
            }

            string newLanguage = GetSelectedLanguage(item.ItemId);
            // Picking the language already in use does nothing.
            if (newLanguage == ViewModel.CultureInfoReslover.CurrentCultureInfo.Name)
            {
                return base.OnOptionsItemSelected(item);
            }

            ViewModel.CultureInfoReslover.SetCurrentCultureInfo(newLanguage);

            // Splits the culture name into language and region, e.g. "pt-BR" gives "pt" and "BR";
            // this needs the five-character form that GetSelectedLanguage returns.
            SetLocale(
                newLanguage.Substring(0, 2),
                newLanguage.Substring(3, 2),
                restart: true
            );

            return base.OnOptionsItemSelected(item);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var usernameTextBox = FindViewById<EditText>(Resource.Id.Login_Username);
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            // Any touch that reaches the activity hides the soft keyboard, using the username
            // field's window token.
            imm.HideSoftInputFromWindow(usernameTextBox.WindowToken, HideSoftInputFlags.None);

            return base.OnTouchEvent(e);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.StartScreen);

            // replace fragments which are also required for side panel handling
            var manager = FragmentManager;
            var fragmentTransaction = manager.BeginTransaction();
            fragmentTransaction.Replace(Resource.Id.Intro_Fragment, new LoginFragment());
            fragmentTransaction.Replace(Resource.Id.Newsfeed_Fragment, new NewsFeedFragment());
            fragmentTransaction.Commit();

            // The extra defaults to false when absent.
            if (Intent.GetBooleanExtra("forwardToDrm", false))
            {
                NavigateToView(GalnevoViews.Drm);
            }
            else
            {
                ViewModel.Logout();
            }
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);

            FindViewById<EditText>(Resource.Id.Login_Username).Text = savedInstanceState.GetString("username");
            FindViewById<EditText>(Resource.Id.Login_Password).Text = savedInstanceState.GetString("password");
            // bool.Parse needs the "True" or "False" text written by OnSaveInstanceState and
            // throws if the key is missing.
            FindViewById<global::Android.Widget.CheckBox>(Resource.Id.Login_KeepSignedInCheckbox).Checked = bool.Parse(savedInstanceState.GetString("keepSignedInCheckbox"));
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("username", FindViewById<EditText>(Resource.Id.Login_Username).Text);
            outState.PutString("password", FindViewById<EditText>(Resource.Id.Login_Password).Text);
            // Stored as text ("True" or "False") and parsed back in OnRestoreInstanceState.
            outState.PutString("keepSignedInCheckbox", FindViewById<global::Android.Widget.CheckBox>(Resource.Id.Login_KeepSignedInCheckbox).Checked.ToString());

            base.OnSaveInstanceState(outState);
        }

        private string GetSelectedLanguage(int itemId)
        {
            switch (itemId)
            {
                default:
                    // Unknown item ids map to "en-GB".
                    return "en-GB";
                case Resource.Id.Login_Language_Spanish_ES:
                    return "es-ES";
                case Resource.Id.Login_Language_German_DE:
                    return "de-DE";
                case Resource.Id.Login_Language_French_FR:
                    return "fr-FR";
                case Resource.Id.Login_Language_Portuguese_BR:
                    return "pt-BR";
                case Resource.Id.Login_Language_Japanese_JP:
                    return "ja-JP";
                case Resource.Id.Login_Language_Chinese_CN:
                    return "zh-CN";
            }
        }
    }
}
