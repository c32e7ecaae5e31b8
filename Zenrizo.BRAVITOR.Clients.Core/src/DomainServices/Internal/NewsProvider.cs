/*
 * Passes news requests straight through to the online news provider, with no caching, filtering or
 * error handling of its own.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class NewsProvider : INewsProvider
    {
        private readonly IOnlineNewsProvider onlineNewsProvider;

        public NewsProvider(IOnlineNewsProvider onlineNewsProvider)
        {
            this.onlineNewsProvider = onlineNewsProvider;
        }

        public async Task<IEnumerable<News>> GetNewsAsync()
        {
            return await this.onlineNewsProvider.GetNewsAsync();
        }

        /// <summary>
        /// Returns whatever string the online provider gives for the language code; the code is not
        /// checked here.
        /// </summary>
        public async Task<string> ValidateNewsUrl(string languageIsoCode)
        {
            return await this.onlineNewsProvider.ValidateNewsUrl(languageIsoCode);
        }
    }
}
