/*
 * Fetches the current user's bookshelf and turns it into a UserBookshelfInformation holding a list
 * of categories. The connection state manager decides where the data comes from. When logged in to
 * the server, the logged-in client is used. Otherwise, when fallback mode is active, the fallback
 * server is queried, authenticating with stored user name and password or, failing that, a
 * persisted session token. Any path that yields no response makes the result null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.Bookshelf;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
	internal class OnlineBookshelfProvider : IOnlineBookshelfProvider
	{
		private readonly IConfigurationProvider configurationProvider;
		private readonly ILoggedInServiceClient loggedInServiceClient;
		private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;
		private readonly IServerConnectionStateManager serverConnectionStateManager;
		private readonly IServiceClient serviceClient;
		private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

		public OnlineBookshelfProvider(ILoggedInServiceClient loggedInServiceClient, 
			IServiceClient serviceClient, IConfigurationProvider configurationProvider, 
			IServerConnectionStateManager serverConnectionStateManager, 
			IWebServiceAuthenticationStorage webServiceAuthenticationStorage, 
			IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage)
		{
			this.loggedInServiceClient = loggedInServiceClient;
			this.serviceClient = serviceClient;
			this.configurationProvider = configurationProvider;
			this.serverConnectionStateManager = serverConnectionStateManager;
			this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
			this.persistedUserSessionStorage = persistedUserSessionStorage;
		}

		/// <summary>
		/// Logged-in state is checked before fallback mode, so if both are set the main server
		/// wins. The result is null when neither state holds or the chosen request returns null.
		/// </summary>
		public async Task<UserBookshelfInformation> GetUserBookshelfAsync()
		{
			GetBookshelfResponse bookshelfResponse;
			if (serverConnectionStateManager.LoggedInToServer)
			{
				bookshelfResponse = await TryGetLicensesFromServerAsync().ConfigureAwait(false);
			}
			else if (serverConnectionStateManager.IsFallbackModeActive)
			{
				bookshelfResponse = await TryGetLicensesFromFallbackServerAsync().ConfigureAwait(false);
			}
			else
			{
				bookshelfResponse = null;
			}

			// Only a non-null response is mapped.
			return bookshelfResponse != null ? MapToUserBookshelfInformation(bookshelfResponse.UserBookshelfInformation) : null;
		}

		/// <summary>
		/// Each category DTO is converted with ToCategory into a new list, keeping the DTO's order.
		/// Categories is enumerated without a null check.
		/// </summary>
		private UserBookshelfInformation MapToUserBookshelfInformation(BookshelfInformationDto bookshelfInformation)
		{
			return new UserBookshelfInformation
			{
				Categories = bookshelfInformation.Categories.Select(c => c.ToCategory()).ToList()
			};
		}

		private async Task<GetBookshelfResponse> TryGetLicensesFromServerAsync()
		{
			// The bookshelf URL is read from configuration on every call.
			return await loggedInServiceClient
				.TryGetAsync<GetBookshelfResponse>(configurationProvider.GetWebServiceConfiguration().BookshelfServiceUrl)
				.ConfigureAwait(false);
		}

		/// <summary>
		/// Stored credentials take precedence: when CurrentCredentials is set, the persisted
		/// session is never loaded. The method returns null when neither source is available.
		/// </summary>
		private async Task<GetBookshelfResponse> TryGetLicensesFromFallbackServerAsync()
		{
			var authenticationToken = webServiceAuthenticationStorage.CurrentCredentials;
			if (authenticationToken != null)
			{
				return await serviceClient.TryGetFromFallbackServerAsync<GetBookshelfResponse>
					(configurationProvider.GetWebServiceConfiguration().FallbackBookShelfUrl, null, authenticationToken.UserName, authenticationToken.Password, null)
					.ConfigureAwait(false);
			}
			var persistedUserSession = await persistedUserSessionStorage.LoadAsync();
			// An empty token counts as absent, so no request is sent with it.
			if (persistedUserSession?.AuthenticationToken != null && !string.IsNullOrEmpty(persistedUserSession.AuthenticationToken))
			{
				// The token goes in the second argument with user name and password left null, the
				// reverse of the credentials call above.
				return await serviceClient.TryGetFromFallbackServerAsync<GetBookshelfResponse>(configurationProvider.GetWebServiceConfiguration().FallbackBookShelfUrl, persistedUserSession.AuthenticationToken, null, null, null).ConfigureAwait(false);
			}
			return null;
		}
	}
}
