/*
 * Settings screen with three rows: clear cache, error-reporting toggle and learn more. OnCreate
 * sets the layout and up navigation, then shows the current error-reporting state from the view
 * model's crash report manager. It then wires the row clicks to view-model calls and subscribes to
 * two view-model events, which report results back as toasts and a refreshed description. Clearing
 * the cache asks for confirmation first, with a stronger warning when the screen was opened from
 * the reader view.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Galnevo.Android.BaseMvvm;
using Galnevo.PCL.Parameters;
using Galnevo.PCL.ViewModels;
using Galnevo.Android.Infrastructure;

namespace Galnevo.Android.Views.Activities
{
    [Activity(Label = "Galnevo")]
    public class SettingsActivity : BaseActivity<SettingsViewModel, SettingsViewArguments>
    {
        [FindView(Resource.Id.settingsErrorReportingDescription)]
        private TextView settingsErrorReportingDescription;

        public override bool OnOptionsItemSelected(global::Android.Views.IMenuItem item)
        {
            var id = item.ItemId;

            switch (id)
            {
                // The action-bar up arrow enabled in OnCreate finishes the activity. The item is
                // still passed to the base implementation afterwards.
                case global::Android.Resource.Id.Home:
                    {
                        Finish();
                        break;
                    }
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // This must precede RegisterEvents, whose FindViewById calls search this layout.
            SetContentView(Resource.Layout.SettingsView);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            Title = Resources.GetString(Resource.String.Settings);

            // The description template gets the enabled or disabled wording inserted as its format
            // argument.
            if (ViewModel.CrashReportManager.IsEnabled())
            {
                settingsErrorReportingDescription.Text = string.Format(GetString(Resource.String.SettingsErrorReportingDescription), GetText(Resource.String.SettingsErrorReportingDescriptionEnabled));
            }
            else
            {
                settingsErrorReportingDescription.Text = string.Format(GetString(Resource.String.SettingsErrorReportingDescription), GetText(Resource.String.SettingsErrorReportingDescriptionDisabled));
            }

            RegisterEvents();
        }

        private void HandleClearCacheClick(object sender, System.EventArgs e)
        {
            var builder = new AlertDialog.Builder(this);
            // Being cancelable lets back or an outside tap dismiss the dialog, which, like No,
            // does nothing.
            builder.SetCancelable(true);
            builder.SetTitle(Resource.String.ClearCacheQuestion_Title);
            // Only the Yes button triggers the view model's cache clearing.
            builder.SetPositiveButton(Resource.String.ClearCacheQuestion_Yes, (s, args) => ViewModel.HandleClearCacheClick());
            builder.SetNegativeButton(Resource.String.ClearCacheQuestion_No, (s, args) => { });

            // When the screen was opened from the reader view, a message with an additional
            // warning is shown.
            if (Arguments.OpenedFromReaderView)
            {
                builder.SetMessage(Resource.String.ClearCacheQuestion_Description_AddlWarning);
            }
            else
            {
                builder.SetMessage(Resource.String.ClearCacheQuestion_Description);
            }

            builder.Show();
        }

        private void HandleErrorReportingToggleClick(object sender, System.EventArgs e)
        {
            ViewModel.HandleErrorReportingToggleClick();
        }

        private void HandleLearnMoreClick(object sender, System.EventArgs e)
        {
            ViewModel.HandleLearnMoreClick();
        }

        private void HandleOnClearCacheFinished()
        {
            // The toast is posted through RunOnUiThread, so the finish event may be raised from
            // any thread.
            RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.ChacheClearedSuccessfully), ToastLength.Short).Show());
        }

        /// <summary>
        /// This handler touches views without RunOnUiThread, so the toggle event has to arrive on
        /// the UI thread.
        /// </summary>
        private void HandleOnErrorReportingToggled(bool enabled)
        {
            if (enabled)
            {
                Toast.MakeText(this, GetText(Resource.String.ErrorReportingEnabled), ToastLength.Short).Show();
                settingsErrorReportingDescription.Text = string.Format(GetString(Resource.String.SettingsErrorReportingDescription), GetText(Resource.String.SettingsErrorReportingDescriptionEnabled));
            }
            else
            {
                Toast.MakeText(this, GetText(Resource.String.ErrorReportingDisabled), ToastLength.Short).Show();
                settingsErrorReportingDescription.Text = string.Format(GetString(Resource.String.SettingsErrorReportingDescription), GetText(Resource.String.SettingsErrorReportingDescriptionDisabled));
            }
        }

        /// <summary>
        /// This is called once from OnCreate. A second call would attach every click and event
        /// handler twice.
        /// </summary>
        private void RegisterEvents()
        {
            FindViewById<LinearLayout>(Resource.Id.settingsClearCache).Click += HandleClearCacheClick;
            FindViewById<LinearLayout>(Resource.Id.settingsErrorReporting).Click += HandleErrorReportingToggleClick;
            FindViewById<LinearLayout>(Resource.Id.settingsLearnMore).Click += HandleLearnMoreClick;

            ViewModel.OnClearCacheFinished += HandleOnClearCacheFinished;
            ViewModel.OnErrorReportingToggled += HandleOnErrorReportingToggled;
        }
    }
}
