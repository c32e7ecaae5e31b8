/*
 * Finds the newest notification for one language in the offline notification store. If the store
 * returns null, it runs the notification update job at once and reads the store again.
 * GetLatestNotificationForSpecificLanguageAsync filters and sorts whatever list
 * GetNotificationsAsync produces. A job failure is logged and does not stop the second read.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
    using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
    using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;

    internal class NotificationProvider : INotificationProvider
    {
        private readonly IOfflineNotificationProvider offlineNotificationProvider;

        private readonly IBackgroundJobRunner jobRunner;

        private readonly ILogger logger;

        public NotificationProvider(IOfflineNotificationProvider offlineNotificationProvider, IBackgroundJobRunner jobRunner, ILogger logger)
        {
            this.offlineNotificationProvider = offlineNotificationProvider;
            this.jobRunner = jobRunner;
            this.logger = logger;
        }

        /// <summary>
        /// Language is compared with string.Equals, so the match is exact and case-sensitive.
        /// Returns null when the list is null or no entry matches.
        /// </summary>
        public async Task<Notification> GetLatestNotificationForSpecificLanguageAsync(string language)
        {
            var notifications = await this.GetNotificationsAsync();
            if (notifications != null && notifications.Any(n => n.Language.Equals(language)))
            {
                // Of two matching entries, the one with the later Created value wins. The Any
                // check above ensures First has at least one element.
                return notifications.Where(n => n.Language.Equals(language)).OrderByDescending(n => n.Created).First();
            }

            return null;
        }

        private async Task<IList<Notification>> GetNotificationsAsync()
        {
            var notifications = await this.offlineNotificationProvider.GetOfflineNotificationsAsync().ConfigureAwait(false);
            // Only null triggers the update job, and an empty list is returned as it is.
            if (notifications == null)
            {
                try
                {
                    await this.jobRunner.RunJobImmediatelyAsync(typeof(UpdateNotificationsJob));
                }
                catch (Exception ex)
                {
                    this.logger.Error("UpdateNotificationsJob caused exception in NotificationProvider - GetNotificationsAsync", ex);
                }

                // This second read picks up whatever the job stored, even if the job threw. It can
                // still be null, which the caller turns into a null notification.
                notifications = await this.offlineNotificationProvider.GetOfflineNotificationsAsync().ConfigureAwait(false);
            }

            return notifications;
        }
    }
}
