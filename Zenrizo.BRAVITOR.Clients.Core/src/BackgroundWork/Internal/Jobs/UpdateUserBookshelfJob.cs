/*
 * Copies the signed-in user's bookshelf from the online provider into offline storage, keyed by
 * the user's name. RunAsync goes ahead only when the user context reports a logged-in user. It
 * does not check server reachability itself, so the online fetch runs whenever a user is logged
 * in.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateUserBookshelfJob : IJob
    {
        private readonly ILogger logger;
        private readonly IOfflineBookshelfProvider offlineBookshelfProvider;
        private readonly IOnlineBookshelfProvider onlineBookshelfProvider;
        private readonly UserContext userContext;

        public UpdateUserBookshelfJob(
            ILogger logger,
            IOnlineBookshelfProvider onlineBookshelfProvider,
            IOfflineBookshelfProvider offlineBookshelfProvider,
            UserContext userContext)
        {
            this.logger = logger;
            this.onlineBookshelfProvider = onlineBookshelfProvider;
            this.offlineBookshelfProvider = offlineBookshelfProvider;
            this.userContext = userContext;
        }

        public async Task RunAsync()
        {
            // The login check comes before the save, which reads userContext.User.UserName as its
            // storage key.
            if (this.userContext.IsLoggedInUser)
            {
                await UpdateUserBookshelfAsync().ConfigureAwait(false);
            }
        }

        private async Task UpdateUserBookshelfAsync()
        {
            UserBookshelfInformation userBookshelfInformation =
                await this.onlineBookshelfProvider.GetUserBookshelfAsync().ConfigureAwait(false);
            // When the online call returns null, nothing is saved or logged, and this job leaves
            // the stored bookshelf untouched.
            if (userBookshelfInformation != null)
            {
                await
                    this.offlineBookshelfProvider.SaveOfflineBookshelfInformationAsync(
                        this.userContext.User.UserName,
                        userBookshelfInformation).ConfigureAwait(false);
                this.logger.Debug("Retrieved bookshelf information and stored them offline.");
            }
        }
    }
}
