/*
 * Asks the profile provider to refresh the user's profile, but only when the connection state says
 * the server login is active and the user context has a logged-in user. The provider does the
 * actual update; this job only decides whether to call it.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateUserProfileJob : IJob
    {
        private readonly IServerConnectionStateManager serverConnectionStateManager;
        private readonly UserContext userContext;
        private readonly IUserProfileProvider userProfileProvider;

        public UpdateUserProfileJob(
            IServerConnectionStateManager serverConnectionStateManager,
            UserContext userContext,
            IUserProfileProvider userProfileProvider)
        {
            this.serverConnectionStateManager = serverConnectionStateManager;
            this.userContext = userContext;
            this.userProfileProvider = userProfileProvider;
        }

        public async Task RunAsync()
        {
            // Both flags must be true. If either is false, the run completes without calling the
            // provider.
            if (this.serverConnectionStateManager.LoggedInToServer && this.userContext.IsLoggedInUser)
            {
                await this.userProfileProvider.UpdateUserProfileAsync().ConfigureAwait(false);
            }
        }
    }
}
