/*
 * Response that carries notifications as NotificationsDto entries, and GetAsNotification turns
 * each into the client model.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Notifications
{
    internal class GetNotificationsResponse
    {
        /// <summary>
        /// The notifications.
        /// </summary>
        public IEnumerable<NotificationsDto> Notifications { get; set; }
    }
}
