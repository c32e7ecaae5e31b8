/*
 * Plain data holder for a notification: creation time, language, message text, message id and
 * title. It has no behavior.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class Notification
    {
        public DateTime Created { get; set; }

        public String Language { get; set; }

        public String Message { get; set; }

        public String MessageId { get; set; }

        public String Title { get; set; }
    }
}
