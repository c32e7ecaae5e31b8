/*
 * Returns the logged-in user's bookshelf from offline storage. If nothing is stored yet, it runs a
 * bookshelf-update job right away and then reads storage once more. Anonymous users get null
 * without any lookup, and job exceptions are logged rather than rethrown.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class BookshelfProvider : IBookshelfProvider
    {
        private readonly IOfflineBookshelfProvider offlineBookshelfProvider;
        private readonly Func<UserContext> userContextFactory;
        private readonly IBackgroundJobRunner backgroundJobRunner;
        private readonly ILogger logger;

        public BookshelfProvider(
            IOfflineBookshelfProvider offlineNotificationProvider,
            Func<UserContext> userContextFactory,
            IBackgroundJobRunner backgroundJobRunner,
            ILogger logger)
        {
   
            // The argument passed as offlineNotificationProvider is the store that every bookshelf
            // read below goes through.
            this.offlineBookshelfProvider = offlineNotificationProvider;
            this.userContextFactory = userContextFactory;
            this.backgroundJobRunner = backgroundJobRunner;
            this.logger = logger;
        }

        public async Task<UserBookshelfInformation> GetUserBookshelfAsync()
        {
            // The factory is called on each request, so the login state and user name are read at
            // call time rather than at construction.
            var userContext = this.userContextFactory();
            if (!userContext.IsLoggedInUser)
            {
                return null;
            }

            var userBookshelfInformation = await this.offlineBookshelfProvider.GetOfflineBookshelfInformationAsync(userContext.User.UserName);

            // Only a null result triggers the refresh. A bookshelf that is already stored is
            // returned as it is, and no job runs.
            if (userBookshelfInformation == null)
            {
                try
                {
                    await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(UpdateUserBookshelfJob));
                }
                catch (Exception ex)
                {
                    this.logger.Error("UpdateUserBookshelfJob caused exception in BookshelfProvider - GetUserBookshelfAsync", ex);
                }

                // The caller can still get null here, for example when the job threw or stored
                // nothing for this user name.
                userBookshelfInformation = await this.offlineBookshelfProvider.GetOfflineBookshelfInformationAsync(userContext.User.UserName);
            }

            return userBookshelfInformation;
        }
    }
}
