/*
 * Fetches notifications from the configured notifications URL and converts each returned DTO into
 * a domain Notification. The URL is read from configuration on each call, and the conversion
 * happens before the result reaches the caller.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal class OnlineNotificationProvider : IOnlineNotificationProvider
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly IServiceClient serviceClient;

        public OnlineNotificationProvider(IServiceClient serviceClient, IConfigurationProvider configurationProvider)
        {
            this.serviceClient = serviceClient;
            this.configurationProvider = configurationProvider;
        }

        public async Task<IList<Notification>> GetNotificationsAsync()
        {
            var notificationsUrl = this.configurationProvider.GetWebServiceConfiguration().NotificationsServiceUrl;

            var getNotificationsResponse = await serviceClient.TryGetAsync<WebServiceClients.Internal.DTOs.Notifications.GetNotificationsResponse>(notificationsUrl);

            // ToList materializes the conversion immediately, so GetAsNotification runs once per
            // item. A null response from TryGetAsync gives null, not an empty list.
            return getNotificationsResponse?.Notifications.Select(x => x.GetAsNotification()).ToList();
        }
    }
}
