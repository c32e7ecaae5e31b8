/*
 * Keeps one UserBookshelfInformation per user name for offline reads by forwarding load and save
 * to the injected user-specific storage. The class adds no checks or logic of its own.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using Models.BookInfo;
    using Storage.Internal;
    using System.Threading.Tasks;
    using Interfaces;

    internal class OfflineBookshelfProvider : IOfflineBookshelfProvider
    {
        private readonly IUserSpecificDataStorage<UserBookshelfInformation> storage;

        public OfflineBookshelfProvider(IUserSpecificDataStorage<UserBookshelfInformation> storage)
        {
            this.storage = storage;
        }

        public async Task<UserBookshelfInformation> GetOfflineBookshelfInformationAsync(string userName)
        {
            UserBookshelfInformation offlineBookshelfInformation =
                await this.storage.LoadAsync(userName).ConfigureAwait(false);

            return offlineBookshelfInformation;
        }

        public async Task SaveOfflineBookshelfInformationAsync(string userName, UserBookshelfInformation bookshelfInformation)
        {
            // ConfigureAwait(false) means completion need not resume on the caller's
            // synchronization context.
            await this.storage.SaveAsync(userName, bookshelfInformation).ConfigureAwait(false);
        }
    }
}
