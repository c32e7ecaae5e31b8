/*
 * Checks the user session by pinging the configured user-sessions URL through the logged-in
 * service client. The public method only delegates to the private one, and nothing from the ping
 * is returned to the caller, so callers learn only that the check has finished.
 */
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.WebServiceClients.Internal.Interfaces;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal
{
    internal class OnlineSessionValidator : IOnlineSessionValidator
    {
        private readonly IConfigurationProvider configurationProvider;
        private readonly ILoggedInServiceClient loggedInServiceClient;

        public OnlineSessionValidator(IConfigurationProvider configurationProvider, ILoggedInServiceClient loggedInServiceClient)
        {
            this.configurationProvider = configurationProvider;
            this.loggedInServiceClient = loggedInServiceClient;
        }

        public async Task CheckSessionStatusAsync()
        {
            // ConfigureAwait(false) here and on the ping lets the continuation resume on any
            // thread instead of the captured context.
            await CheckSessionWithServerAsync().ConfigureAwait(false);
        }

        private async Task CheckSessionWithServerAsync()
        {
            var userSessionUrl = this.configurationProvider.GetWebServiceConfiguration().UserSessionsUrl;
            await this.loggedInServiceClient.TryPingAsync(userSessionUrl).ConfigureAwait(false);
        }
    }
}
