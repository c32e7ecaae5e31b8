/*
 * Shows a wait overlay and toasts on whichever activity BaseApp currently tracks. Each method
 * posts its work to the UI thread and checks the activity again inside the posted action, because
 * it may have gone away before that action runs. IsShowing changes only inside those posted
 * actions, so it lags the call until the UI thread gets to them.
 */
using Android.Widget;
using Android.Content;
using AndroidHUD;
using Galnevo.PCL.Interfaces;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidInformationDialog : IInformationDialog
    {
        public bool IsShowing { get; private set; }

        public void ShowWait(string message = "")
        {
            // With no current activity there is nothing to attach to or run on, so the call is
            // dropped silently rather than queued for later.
            if (BaseApp.CurrentActivity == null)
            {
                return;
            }
            BaseApp.CurrentActivity.RunOnUiThread(() =>
            {
                if (BaseApp.CurrentActivity == null)
                {
                    return;
                }
                AndHUD.Shared.Show(
                    BaseApp.CurrentActivity,
                    message , 
                    -1,
                    MaskType.Black);
                IsShowing = true;
            });
        }

        public void HideWait()
        {
            if (BaseApp.CurrentActivity == null)
            {
                return;
            }
            BaseApp.CurrentActivity.RunOnUiThread(() =>
            {
                if (BaseApp.CurrentActivity == null)
                {
                    return;
                }
                AndHUD.Shared.Dismiss(BaseApp.CurrentActivity);
                IsShowing = false;
            });
        }

        public void ShowToast(string message, double timeout = 3000)
        {
            if (BaseApp.CurrentActivity == null)
            {
                return;
            }
            BaseApp.CurrentActivity.RunOnUiThread(() =>
            {
                if (BaseApp.CurrentActivity == null)
                {
                    return;
                }

                Toast.MakeText(BaseApp.CurrentActivity, message, ToastLength.Long).Show();
            });
        }
    }
}
