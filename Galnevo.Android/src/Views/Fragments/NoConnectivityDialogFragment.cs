/*
 * A non-cancelable dialog shown while the server is unreachable, with a retry button and a
 * continue button. Each button closes the dialog only once the connection state provider reports
 * the server reachable. The builder gets null listeners and the real click handlers are attached
 * in OnStart, because builder listeners dismiss the dialog on every click, even when the check
 * fails. The buttonHandlersAttached flag, cleared whenever a new dialog is built, stops repeated
 * OnStart calls from adding duplicate handlers. Closing resets
 * OnlineStateChangedNotificationClientHandler's static flag so a later outage can show the dialog
 * again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Galnevo.Android.Infrastructure;
using Galnevo.PCL.BaseMvvm;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.ViewModels;
using System;

namespace Galnevo.Android.Views.Fragments
{
    public class NoConnectivityDialogFragment : DialogFragment
    {
        private IServerConnectionStateProvider serverConnectionStateProvider;
        private bool buttonHandlersAttached;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Resolved in OnCreate, so the provider is ready before OnStart attaches the handlers
            // that read it.
            serverConnectionStateProvider = ServiceLocator.Container.GetInstance<IServerConnectionStateProvider>();
        }


        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetTitle(Resources.GetString(Resource.String.no_connection_title));
            builder.SetView(Activity.LayoutInflater.Inflate(Resource.Layout.transaction_failed_dialog, null));

            //set retry button
            builder.SetNegativeButton(Resources.GetString(Resource.String.no_connection_retry_button), (EventHandler<DialogClickEventArgs>)null);

            builder.SetPositiveButton(Resources.GetString(Resource.String.no_connection_start_button), (EventHandler<DialogClickEventArgs>)null);
            builder.SetCancelable(false);

            var dialog = builder.Create();
            // A freshly built dialog has no handlers yet, so the flag is cleared for the next
            // OnStart to attach them to this instance.
            buttonHandlersAttached = false;
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The fragment's own Cancelable setting is the one that decides whether back presses
            // and outside taps close the dialog. Without it, the dialog could close without
            // passing through the button handlers that reset the static flag.
            Cancelable = false;

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();

            var currentDialog = (AlertDialog)Dialog;
            if (currentDialog != null && !buttonHandlersAttached)
            {
                buttonHandlersAttached = true;
                var negativeButton = currentDialog.GetButton((int)DialogButtonType.Negative);
                var positiveButton = currentDialog.GetButton((int)DialogButtonType.Positive);

                // Retry, when the server is reachable, also sends the user back to the start view.
                // Otherwise a short toast reports the failure and the dialog stays open.
                negativeButton.Click += (sender, e) =>
                {
                    if (serverConnectionStateProvider.CanConnectToServer)
                    {
                        currentDialog.Dismiss();
                        OnlineStateChangedNotificationClientHandler.IsShowingNoconnectionDialog = false;

                        (Activity as IBaseNavigator).NavigateToView(GalnevoViews.Start, null, true, true);
                    }
                    else
                    {
                        Activity.RunOnUiThread(() =>
                            Toast.MakeText(Activity, Resources.GetString(Resource.String.no_connection_retry_failed), ToastLength.Short).Show());
                    }
                };

                // Continue only closes the dialog and keeps the current screen. When the server is
                // still unreachable, it shows its own toast instead.
                positiveButton.Click += (sender, e) =>
                {
                    if (serverConnectionStateProvider.CanConnectToServer)
                    {
                        currentDialog.Dismiss();
                        OnlineStateChangedNotificationClientHandler.IsShowingNoconnectionDialog = false;
                    }
                    else
                    {
                        Activity.RunOnUiThread(() =>
                            Toast.MakeText(Activity, Resources.GetString(Resource.String.start_no_connection), ToastLength.Short).Show());
                    }
                };
            }
        }
    }
}
