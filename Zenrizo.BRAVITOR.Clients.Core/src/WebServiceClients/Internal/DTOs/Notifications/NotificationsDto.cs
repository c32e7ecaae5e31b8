using System;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Notifications
{
    /// <summary>
    /// Wire form of a notification.
    /// </summary>
    internal class NotificationsDto
    {
        /// <summary>
        /// The message id.
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// The language of the message.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The title of the message.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The creation date.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// CreatedDate is mapped to Created in the client model.
        /// </summary>
        public Notification GetAsNotification()
        {
            Notification notification = new Notification
            {
                Title = Title,
                MessageId = MessageId,
                Message = Message,
                Language = Language,
                Created = CreatedDate
            };
            return notification;

        }
    }
}
