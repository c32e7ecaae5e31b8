/*
 * Plain data holder for a news item: its date, its title and its URL.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class News
    {
        public DateTime Date { get; set; }

        public String Title { get; set; }

        public String Url { get; set; }
    }
}
