/*
 * Reacts to connection and session events by showing dialogs on BaseApp's current activity or by
 * clearing credentials. A static flag keeps at most one no-connection dialog open.
 * NoConnectivityDialogFragment resets that flag when it closes after connectivity returns. A lost
 * login is handled exactly like a session kick. Invalid credentials trigger background removal of
 * stored credentials followed by logout.
 */
using Android.App;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Helpers;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Galnevo.Android.Views.Activities;
using Galnevo.Android.Views.Fragments;
using Galnevo.PCL.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class OnlineStateChangedNotificationClientHandler : IOnlineStateChangedNotificationClientHandler
    {
        public static bool IsShowingNoconnectionDialog { get; set; }

        public void HandleOnlineSessionCannotConnectWithServer()
        {
            if (IsShowingNoconnectionDialog)
            {
                return;
            }

            IsShowingNoconnectionDialog = true;
            var activity = BaseApp.CurrentActivity;
            var df = new NoConnectivityDialogFragment();
            df.Show(activity.FragmentManager, "NoConnectivityDialogFragment");
        }

        public void HandleSessionKick()
        {
            var activity = BaseApp.CurrentActivity;
            // The kick is ignored on StartActivity; elsewhere the dialog's OK button leads to the
            // start view.
            if (activity is StartActivity)
            {
                return;
            }

            var df = new SessionKickedDialogFragment();
            df.Show(activity.FragmentManager, "SessionKickedDialogFragment");
        }

        public void HandleStateChangedNotLoggedInToServer()
        {
            HandleSessionKick();
        }

        public void HandleCurrentCredentialsAreInvalid()
        {
            var logger = ServiceLocator.GetLogger();
            logger.Debug("EMERGENCY: CURRENT CREDS ARE INVALID");

            var actionTrigger = ServiceLocator.Container.GetInstance<IActionTrigger>();
            // Removal is awaited before logout inside the fired action, so credentials are gone
            // before the session ends, while the caller waits for neither.
            actionTrigger.FireAndForget(async () =>
            {
                var closeService = ServiceLocator.Container.GetInstance<ICloseService>();
                await closeService.RemovePersistedCredentialsAsync();
                await closeService.LogoutAsync();
            }, "Remove credentials and logout");
        }
    }
}
