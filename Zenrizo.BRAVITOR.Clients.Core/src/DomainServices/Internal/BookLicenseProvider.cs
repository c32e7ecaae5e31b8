/*
 * Resolves a user's book licenses from an offline store; when the store returns null, it runs the
 * license update job immediately and reads the store once more. The resulting list serves two
 * lookups: decrypting a licensed book's stored passphrase with the user name and this machine's
 * hardware id, and checking whether a license exists for a book at a given version. Each call
 * reads the licenses again, and no results are kept in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices;
using Zenrizo.BRAVITOR.Common.Core.Crypto;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class BookLicenseProvider : IBookLicenseProvider
    {
        private readonly IBackgroundJobRunner jobRunner;
        private readonly IUserMachineSpecificCrypter userMachineSpecificCrypter;
        private readonly ILogger logger;
        private readonly IOfflineBookLicenseProvider offlineBookLicenseProvider;
        private readonly ISystemInfoProvider systemInfoProvider;

        public BookLicenseProvider(IOfflineBookLicenseProvider offlineBookLicenseProvider, IBackgroundJobRunner jobRunner, ISystemInfoProvider systemInfoProvider, IUserMachineSpecificCrypter userMachineSpecificCrypter, ILogger logger)
        {
            this.offlineBookLicenseProvider = offlineBookLicenseProvider;
            this.jobRunner = jobRunner;
            this.systemInfoProvider = systemInfoProvider;
            this.userMachineSpecificCrypter = userMachineSpecificCrypter;
            this.logger = logger;
        }

        #region IBookLicenseProvider Members

        public async Task<IList<BookLicenseInfo>> GetBookLicensesAsync(string userName)
        {
            var bookLicenseInfos 
                = await this.offlineBookLicenseProvider.GetOfflineBookLicensesAsync(userName).ConfigureAwait(false);

            // Only a null result starts the update; an empty list counts as a real answer and is
            // returned without running the job.
            if (bookLicenseInfos == null)
            {
                try
                {
                    await this.jobRunner.RunJobImmediatelyAsync(typeof(UpdateLicensesJob));
                }
                catch (Exception ex)
                {
                    // A failing job is logged and swallowed, so the store is still read a second
                    // time, and that read may again yield null.
                    this.logger.Error("UpdateLicensesJob caused exception in BookLicenseProvider - GetBookLicensesAsync", ex);
                }
                bookLicenseInfos
                    = await this.offlineBookLicenseProvider.GetOfflineBookLicensesAsync(userName).ConfigureAwait(false);
            }

            return bookLicenseInfos;
        }

        public async Task<byte[]> GetBookPassPhraseAsync(string userName, Guid bookId)
        {
            var bookLicenseInfos = await this.GetBookLicensesAsync(userName).ConfigureAwait(false);

            // An empty list also ends here with UserHasNoLicenseException, so the First call below
            // always finds a match.
            if (bookLicenseInfos.All(bl => bl.BookId != bookId))
            {
                throw new UserHasNoLicenseException(bookId);
            }

            // If several licenses share the book id, the first one in list order supplies the
            // passphrase.
            var bookLicense = bookLicenseInfos.First(bl => bl.BookId == bookId);
            var encryptedPassPhrase = bookLicense.PassPhraseBdb2;

            var machineId = await this.systemInfoProvider.GetSystemHardwareIdAsync();

            // The stored PassPhraseBdb2 bytes are decrypted using both the user name and the
            // hardware id fetched just before.
            var decryptedPassPhrase = await this.userMachineSpecificCrypter.
                                                 DecryptAsync(userName, machineId, encryptedPassPhrase).ConfigureAwait(false);

            return decryptedPassPhrase;
        }

        public async Task<bool> UserBookVersionMatchesLatestVersionAsync(string userName, Guid bookId, short version)
        {
            var userBookLicenses = await this.GetBookLicensesAsync(userName).ConfigureAwait(false);

            // A null list gives false; otherwise both the id and the version must match exactly,
            // so a license at version 3 and a request for version 2 gives false.
            return userBookLicenses != null 
                && userBookLicenses.Any(x => x.BookId == bookId && x.BookVersion == version);
        }

        #endregion

    }
}
