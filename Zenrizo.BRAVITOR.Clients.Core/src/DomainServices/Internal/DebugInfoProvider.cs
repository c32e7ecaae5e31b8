/*
 * Gives development tooling read access to the stored web service token and the online-reading
 * flag, but only while development mode is active. Outside that mode, each property logs a
 * DevelopmentModeNotActiveException as an error instead of throwing, and returns a fallback so
 * callers keep running.
 */
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class DebugInfoProvider : IDebugInfoProvider
    {
        private readonly IWebServiceAuthenticationStorage webServiceAuthenticationStorage;
        private readonly ILogger logger;
        private readonly IEnvironmentInfoProvider environmentInfoProvider;

        public DebugInfoProvider(IWebServiceAuthenticationStorage webServiceAuthenticationStorage, ILogger logger, IEnvironmentInfoProvider environmentInfoProvider)
        {
            this.webServiceAuthenticationStorage = webServiceAuthenticationStorage;
            this.logger = logger;
            this.environmentInfoProvider = environmentInfoProvider;
        }

        /// <summary>
        /// The mode is checked on every read, so a change at run time affects the next access.
        /// </summary>
        public string CurrentToken
        {
            get
            {
                if (environmentInfoProvider.DevelopmentModeIsActive)
                {
                    return webServiceAuthenticationStorage.CurrentToken;
                }

                // The exception is created only to be logged and is never thrown here.
                logger.Error(new DevelopmentModeNotActiveException("DebugInfoProvider was called in an unsupported environment"));
                return "Not supported";
            }
        }

        public bool IsOnlineReadingSession
        {
            get
            {
                if (environmentInfoProvider.DevelopmentModeIsActive)
                {
                    return webServiceAuthenticationStorage.IsOnlineReadingSession;
                }

                logger.Error(new DevelopmentModeNotActiveException("DebugInfoProvider was called in an unsupported environment"));
                // Outside development mode this fallback cannot be told apart from a session that
                // really is not an online reading one.
                return false;
            }
        }
    }
}
