/*
 * Fetches the list of additional files for a book from the web service and turns each returned DTO
 * into an AdditionalFile model. The service URL is read from configuration on every call. A null
 * result can mean either that no URL is configured or that the logged-in client's TryGetAsync
 * returned nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.AdditionalContent;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using Zenrizo.BRAVITOR.Common.Core;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal {
    
    /// <summary>
    /// Provider for additional content.
    /// </summary>
    internal class OnlineAdditionalContentProvider : IOnlineAdditionalContentProvider {

        private readonly IConfigurationProvider configurationProvider;
        private readonly ILoggedInServiceClient loggedInServiceClient;

        public OnlineAdditionalContentProvider(ILoggedInServiceClient loggedInServiceClient,
                                               IConfigurationProvider configurationProvider) {
            this.loggedInServiceClient = loggedInServiceClient;
            this.configurationProvider = configurationProvider;
        }

        public async Task<IList<AdditionalFile>> GetAdditionalContentAsync(Guid bookId) {
            string url = configurationProvider.GetWebServiceConfiguration().AdditionalContentUrl;

            // With an empty or unset URL no request is sent at all, and callers get null rather
            // than an empty list.
            if (string.IsNullOrEmpty(url)) {
                return null;
            }

            var request = new GetAddtionalContentRequest {
                BookId = bookId
            };

            GetAddtionalContentResponse response = await loggedInServiceClient.TryGetAsync<GetAddtionalContentResponse>(url, request).ConfigureAwait(false);

            // Null from TryGetAsync is passed on unchanged, so callers must handle null apart from
            // an empty list.
            if (response == null) {
                return null;
            }

            // ToList builds the mapped list at once, keeping the server's order, so later
            // enumeration does not repeat the mapping.
            return response.AdditionalFiles.Select(x => x.GetAsAdditionalFile()).ToList();
        }
    }
}
