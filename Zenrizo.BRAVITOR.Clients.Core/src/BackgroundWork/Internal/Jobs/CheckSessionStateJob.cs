/*
 * Periodic job that asks the online session validator to check session status, but only while the
 * connection state manager reports a server login.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class CheckSessionStateJob : IJob
    {
        private readonly IOnlineSessionValidator internetConnectionStateValidator;
        private readonly IServerConnectionStateManager serverConnectionStateManager;

        public CheckSessionStateJob(IOnlineSessionValidator sessionStateValidator,
            IServerConnectionStateManager serverConnectionStateManager)
        {
            internetConnectionStateValidator = sessionStateValidator;
            this.serverConnectionStateManager = serverConnectionStateManager;
        }

        public async Task RunAsync()
        {
            // Skips the check entirely when not logged in. ConfigureAwait(false) lets the
            // continuation run without returning to the captured context.
            if (!serverConnectionStateManager.LoggedInToServer) return;
            await internetConnectionStateValidator.CheckSessionStatusAsync().ConfigureAwait(false);
        }
    }
}
