/*
 * Stores and loads a user's BookLicenseInfo list for offline use, keyed only by user name, by
 * forwarding to the injected user-specific storage. No merging happens in this class, so each save
 * passes the whole list to storage.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    using Models.BookInfo.Internal;
    using Storage.Internal;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Interfaces;

    internal class OfflineBookLicenseProvider : IOfflineBookLicenseProvider
    {
        private readonly IUserSpecificDataStorage<IList<BookLicenseInfo>> storage;

        public OfflineBookLicenseProvider(IUserSpecificDataStorage<IList<BookLicenseInfo>> storage)
        {
            this.storage = storage;
        }

        public async Task<IList<BookLicenseInfo>> GetOfflineBookLicensesAsync(string userName)
        {
            IList<BookLicenseInfo> offlineLicenses =
                await this.storage.LoadAsync(userName).ConfigureAwait(false);

            return offlineLicenses;
        }

        public async Task SaveOfflineBookLicensesAsync(string userName, IList<BookLicenseInfo> licenses)
        {
            await this.storage.SaveAsync(userName, licenses).ConfigureAwait(false);
        }
    }
}
