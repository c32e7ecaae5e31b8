using System;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.News
{
    /// <summary>
    /// Wire form of a news item.
    /// </summary>
    internal class NewsDTO
    {
        /// <summary>
        /// The creation date of the news.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The title of the news.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The url of the news.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Parameterless constructor kept for deserialisation.
        /// </summary>
        public NewsDTO() { }

        /// <summary>
        /// Copies title, URL and date from the client news model.
        /// </summary>
        public NewsDTO(Zenrizo.BRAVITOR.Clients.Core.Models.Application.News news)
        {
            Title = news.Title;
            Url = news.Url;
            Date = news.Date;
        }

        /// <summary>
        /// Inverse of the copying constructor: the same three fields are copied back.
        /// </summary>
        public Zenrizo.BRAVITOR.Clients.Core.Models.Application.News GetAsNews()
        {
            Zenrizo.BRAVITOR.Clients.Core.Models.Application.News news = new Zenrizo.BRAVITOR.Clients.Core.Models.Application.News
            {
                Title = Title,
                Url = Url,
                Date = Date
            };
            return news;
        }
    }
}
