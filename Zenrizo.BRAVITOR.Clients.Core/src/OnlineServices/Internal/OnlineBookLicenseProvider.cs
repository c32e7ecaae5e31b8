/*
 * Fetches the current user's book licenses from a web service and turns the response into a list
 * of BookLicenseInfo objects. The public method checks the server connection state. It queries the
 * normal licenses URL when a login is reported, queries the fallback URL when fallback mode is
 * active, and otherwise returns null without sending any request. The fallback path authenticates
 * with stored credentials if there are any, and otherwise with a persisted session token. Any
 * exception raised during the call is logged and turned into null, so callers must treat null as
 * "no answer" rather than as an empty license list.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
    using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
    using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal;
    using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.DTOs.BookLicenses;
    using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

    /// <summary>
    ///     Provides book licenses using the book licenses web service.
    /// </summary>
    internal class OnlineBookLicenseProvider : IOnlineBookLicenseProvider
    {
        #region Fields

        private readonly IConfigurationProvider configurationProvider;

        private readonly ILoggedInServiceClient loggedInServiceClient;

        private readonly ILogger logger;

        private readonly IServerConnectionStateManager serverConnectionStateManager;

        /// <summary>
        /// Read only on the fallback path, and only when no credentials are currently stored.
        /// </summary>
        private readonly IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage;

        private readonly IServiceClient serviceClient;

        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="OnlineBookLicenseProvider"/> class.</summary>
        /// <param name="loggedInServiceClient">The logged in service client.</param>
        /// <param name="serviceClient">The service client.</param>
        /// <param name="configurationProvider">The configuration provider.</param>
        /// <param name="serverConnectionStateManager">The server connection state manager.</param>
        /// <param name="webServiceAuthenticationStorage">The web service authentication storage.</param>
        /// <param name="persistedUserSessionStorage">The persisted user session storage.</param>
        /// <param name="logger">The logger.</param>
        public OnlineBookLicenseProvider(
            ILoggedInServiceClient loggedInServiceClient, 
            IServiceClient serviceClient, 
            IConfigurationProvider configurationProvider, 
            IServerConnectionStateManager serverConnectionStateManager, 
            IWebServiceAuthenticationStorage webServiceAuthenticationStorage, 
            IApplicationSpecificDataStorage<PersistedUserSession> persistedUserSessionStorage, 
            ILogger logger)
        {
            this.loggedInServiceClient = loggedInServiceClient;
            this.serviceClient = serviceClient;
            this.configurationProvider = configurationProvider;
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.persistedUserSessionStorage = persistedUserSessionStorage;
            this.logger = logger;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>Gets all book licenses of the user asynchronously.</summary>
        /// <param name="environmentIdentifier">The DRM environment identifier.</param>
        /// <returns>A task holding information about the licenses of the user.</returns>
        public async Task<IList<BookLicenseInfo>> GetAllBookLicensesAsync(string environmentIdentifier)
        {
            try
            {
                GetBookLicensesResponse bookLicensesDto;
                // LoggedInToServer is checked first, so when both it and fallback mode are true,
                // the normal server is used and the fallback server is never tried.
                if (this.serverConnectionStateManager.LoggedInToServer)
                {
                    bookLicensesDto = await this.TryGetLicensesFromServerAsync(environmentIdentifier).ConfigureAwait(false);
                }
                else if (this.serverConnectionStateManager.IsFallbackModeActive)
                {
                    bookLicensesDto = await this.TryGetLicensesFromFallbackServerAsync(environmentIdentifier).ConfigureAwait(false);
                }
                else
                {
                    // Neither logged in nor in fallback mode, so no request is made; callers get
                    // the same null they would get from a failure.
                    return null;
                }

                // Both a null response and a response whose UserLicenses is null give null, while
                // an empty UserLicenses gives an empty list; this lets callers tell "no licenses"
                // apart from "no usable answer".
                return bookLicensesDto == null ? null : this.MapBookLicenseInfoDto(bookLicensesDto.UserLicenses);
            }
            catch (Exception ex)
            {
                // The catch covers the storage load, the configuration lookups and the mapping as
                // well as the web calls, so the log entry is the only trace of any of those
                // errors.
                this.logger.Error("GetAllBookLicensesAsync call failed", ex);
                return null;
            }
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Copies BookId, PassPhraseBdb2 and BookVersion from each DTO, keeping the source order;
        /// for example, two DTOs give a two-item list in the same order. ToList runs the projection
        /// at once, so later changes to the source sequence do not affect the returned list.
        /// </summary>
        private IList<BookLicenseInfo> MapBookLicenseInfoDto(IEnumerable<BookLicenseInfoDTO> licenseInfo)
        {
            if (licenseInfo == null)
            {
                return null;
            }

            return licenseInfo.Select(bookLicenseInfoDto => new BookLicenseInfo
            {
                BookId = bookLicenseInfoDto.BookId, 
                PassPhraseBdb2 = bookLicenseInfoDto.PassPhraseBdb2, 
                BookVersion = bookLicenseInfoDto.BookVersion
            })
            .ToList();
        }

        /// <summary>
        /// Returns null without calling the server when the user has neither stored credentials nor
        /// a non-empty persisted token.
        /// </summary>
        private async Task<GetBookLicensesResponse> TryGetLicensesFromFallbackServerAsync(string environmentIdentifier)
        {
            // The request is built before the authentication choice, so both branches send the
            // same body, which carries only the environment identifier.
            var bookLicensesRequest = new GetBookLicensesRequest { EnvironmentIdentifier = environmentIdentifier };

            // Credentials take precedence: if both credentials and a persisted token exist, only
            // the user name and password are sent and the token is ignored.
            UserCredentials userCredentials = this.webServiceAuthenticationStorage.CurrentCredentials;
            if (userCredentials != null)
            {
                // User logged in with credentials -> use credentials for call
                return await this.serviceClient.TryGetFromFallbackServerAsync<GetBookLicensesResponse>(
                    this.configurationProvider.GetWebServiceConfiguration().FallbackBookLicensesUrl, 
                    null, 
                    userCredentials.UserName, 
                    userCredentials.Password, 
                    bookLicensesRequest).ConfigureAwait(false);
            }

            // The session is loaded from storage on every fallback call rather than being kept in
            // a field.
            PersistedUserSession persistedUserSession = await this.persistedUserSessionStorage.LoadAsync();
            // A null or empty token counts as no session, so the method falls through to returning
            // null.
            if (persistedUserSession != null && !string.IsNullOrEmpty(persistedUserSession.AuthenticationToken))
            {
                // User logged in with social login -> use authentication token
                return await this.serviceClient.TryGetFromFallbackServerAsync<GetBookLicensesResponse>(
                    this.configurationProvider.GetWebServiceConfiguration().FallbackBookLicensesUrl, 
                    persistedUserSession.AuthenticationToken, 
                    null, 
                    null, 
                    bookLicensesRequest).ConfigureAwait(false);
            }

            return null;
        }

        /// <summary>
        /// Unlike the fallback path, no credentials or token are passed here, and the request goes
        /// to BookLicensesUrl instead of FallbackBookLicensesUrl.
        /// </summary>
        private async Task<GetBookLicensesResponse> TryGetLicensesFromServerAsync(string environmentIdentifier)
        {
            var bookLicensesRequest = new GetBookLicensesRequest { EnvironmentIdentifier = environmentIdentifier };

            return await this.loggedInServiceClient.TryGetAsync<GetBookLicensesResponse>(
                this.configurationProvider.GetWebServiceConfiguration().BookLicensesUrl, 
                bookLicensesRequest).ConfigureAwait(false);
        }

        #endregion Methods
    }
}
