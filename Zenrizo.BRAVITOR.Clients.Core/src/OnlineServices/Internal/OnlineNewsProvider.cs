/*
 * Turns the configured news web-service response into domain News objects and checks whether a
 * language-specific news URL exists. Both methods read their URL settings from the configuration
 * provider on every call. News retrieval goes through the general service client, while URL
 * validation sends only a HEAD request through the separate head client.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal class OnlineNewsProvider : IOnlineNewsProvider
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly IServiceClient serviceClient;
        private readonly IHeadServiceClient headServiceClient;

        public OnlineNewsProvider(IServiceClient serviceClient, IHeadServiceClient headServiceClient, IConfigurationProvider configurationProvider)
        {
            this.serviceClient = serviceClient;
            this.headServiceClient = headServiceClient;
            this.configurationProvider = configurationProvider;
        }

        public async Task<IEnumerable<News>> GetNewsAsync()
        {
            var newsUrl = this.configurationProvider.GetWebServiceConfiguration().NewsUrl;
            var getNewsResponse = await serviceClient.TryGetAsync<WebServiceClients.Internal.DTOs.News.GetNewsResponse>(newsUrl);
            // A null response yields null rather than an empty sequence. Select is deferred, so
            // GetAsNews runs again each time the caller enumerates the result.
            return getNewsResponse?.News.Select(x => x.GetAsNews());
        }

        public async Task<string> ValidateNewsUrl(string languageIsoCode)
        {
            var urlConfigurationPattern = this.configurationProvider.GetOnlineReaderUrlConfiguration().NewsUrlPattern;
            // The ISO code fills the pattern's {0} placeholder, so a code such as "de" appears
            // wherever {0} stands in the configured pattern.
            var newsUrl = string.Format(urlConfigurationPattern, languageIsoCode);
            var statusCode = await headServiceClient.HeadAsync(newsUrl);
            // Only an exact 200 counts as valid; 204, a redirect or any error status makes the
            // method return null.
            if (statusCode == 200)
            {
                return newsUrl;
            }
            return null;
        }
    }
}
