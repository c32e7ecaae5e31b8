/*
 * Response that wraps the returned news items as an enumerable of NewsDTO entries.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.News
{
    internal class GetNewsResponse
    {
        /// <summary>
        /// The news.
        /// </summary>
        public IEnumerable<NewsDTO> News { get; set; }
    }
}
