/*
 * Shows the latest server notification for the current language in an alert dialog. The
 * constructor seeds a "show_notification" flag of true in memory storage.
 * ShowNotificationIfNecessary reads that flag and clears it, then fetches the notification by the
 * current culture's name. It builds the dialog from a custom layout on BaseApp's current activity.
 * Once the flag is false, later calls return immediately.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Galnevo.PCL.Infrastructure;
using Galnevo.PCL.Interfaces;
using System.Threading.Tasks;
using Notification = Zenrizo.BRAVITOR.Clients.Core.Models.Application.Notification;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidNotificationHandler : INotificationHandler
    {
        private const string ShowNotificationKey = "show_notification";
        private readonly INotificationProvider notificationProvider;
        private readonly CultureInfoResolver cultureInfoResolver;
        private readonly IMemoryStorage memoryStorage;

        public AndroidNotificationHandler(INotificationProvider notificationProvider, CultureInfoResolver cultureInfoResolver, IMemoryStorage memoryStorage)
        {
            this.notificationProvider = notificationProvider;
            this.cultureInfoResolver = cultureInfoResolver;
            this.memoryStorage = memoryStorage;

            this.memoryStorage.Add(ShowNotificationKey, true);
        }

        public async Task ShowNotificationIfNecessary()
        {
            if (!memoryStorage.Get<bool>(ShowNotificationKey))
            {
                return;
            }

            // The flag is cleared before the await. A second call arriving while the first still
            // waits on the provider therefore returns early instead of showing a duplicate alert.
            // If the fetch fails, the flag stays false and nothing retries.
            memoryStorage.AddOrUpdate(ShowNotificationKey, false);

            var currentCultureInfo = cultureInfoResolver.CurrentCultureInfo;
            var notification = await notificationProvider.GetLatestNotificationForSpecificLanguageAsync(currentCultureInfo.Name);

            ShowNotificationAlert(notification);
        }

        private void ShowNotificationAlert(Notification notification)
        {
            var builder = new AlertDialog.Builder(BaseApp.CurrentActivity);

            var inflater = BaseApp.CurrentActivity.LayoutInflater;

            View customView = inflater.Inflate(Resource.Layout.notification_alert, null);

            customView.FindViewById<TextView>(Resource.Id.body).Text = notification.Message;

            builder.SetTitle(notification.Title);

            // The handler is empty because Android alert dialog buttons dismiss the dialog on
            // click by themselves.
            builder.SetNeutralButton(Resource.String.app_ok, (sender, args) => { });

            builder.SetView(customView);

            builder.Create().Show();
        }
    }
}
