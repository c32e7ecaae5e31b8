/*
 * Saves a snapshot of the current user content to offline storage when the user context is
 * complete. The snapshot covers all versions of the content and is keyed by the user name and book
 * id. While the context is incomplete, a run saves nothing.
 */
using Zenrizo.BRAVITOR.Clients.Core.Storage.Internal;
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    /// <summary>
    /// This job saves the actual user content to offline storage
    /// </summary>
    class SaveUserContentJob : IJob
    {
        private readonly IUserBookSpecificDataStorage<UserContentSnapshot> userContentOfflineStorage;
        private readonly UserContext userContext;

        public SaveUserContentJob(UserContext userContext, IUserBookSpecificDataStorage<UserContentSnapshot> userContentOfflineStorage)
        {
            this.userContext = userContext;
            this.userContentOfflineStorage = userContentOfflineStorage;
        }

        public async Task RunAsync()
        {
            // An incomplete context makes the run a no-op, so no snapshot is taken or written.
            if(userContext.IsComplete)
            {
                await SaveCurrentUserContentAsync().ConfigureAwait(false);
            }
        }

        private async Task SaveCurrentUserContentAsync()
        {
            UserContentSnapshot userContentSnapshot = userContext.UserContentStorage.GetUserContentSnapshotForAllVersions();
            // The key combines user and book, so each user and book pair keeps its own saved
            // snapshot.
            await userContentOfflineStorage.SaveAsync(userContext.User.UserName, userContext.Book.Id, userContentSnapshot).ConfigureAwait(false);
        }
    }
}
