/*
 * Decides whether a user holds a license for a book by searching the license list from the
 * provider for a matching book id. On a miss it runs reconnect, session and license-update jobs in
 * that order, then reads the licenses once more and lets that second lookup decide the result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork;
using Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal class BookLicenseValidator : IBookLicenseValidator
    {
        private readonly IBackgroundJobRunner backgroundJobRunner;
        private readonly IBookLicenseProvider bookLicenseProvider;
        private readonly ILogger logger;

        public BookLicenseValidator(
            IBookLicenseProvider bookLicenseProvider,
            IBackgroundJobRunner backgroundJobRunner,
            ILogger logger)
        {
            this.bookLicenseProvider = bookLicenseProvider;
            this.backgroundJobRunner = backgroundJobRunner;
            this.logger = logger;
        }

        public async Task<bool> UserHasValidLicenseForBookAsync(string userName, Guid bookId)
        {
            var userBookLicenses = await this.bookLicenseProvider.GetBookLicensesAsync(userName).ConfigureAwait(false);

            // A null license list counts as having no licenses, and a match needs only one entry
            // with the same book id.
            if (userBookLicenses != null &&
                userBookLicenses.Any(x => x.BookId == bookId))
            {
                return true;
            }

            // The three jobs share one try block, so an exception in one skips the jobs after it,
            // and it is only logged.
            try
            {
                await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(TryReconnectToServerJob));
                await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(OpenSessionJob));
                await this.backgroundJobRunner.RunJobImmediatelyAsync(typeof(UpdateLicensesJob));
            }
            catch (Exception ex)
            {
                this.logger.Error("Some of refresh jobs caused exception in BookLicenseValidator - UserHasValidLicenseForBookAsync", ex);
            }

            // This re-read runs even when a refresh job failed, and the method returns false if
            // the list is still null or has no entry for the book.
            userBookLicenses = await this.bookLicenseProvider.GetBookLicensesAsync(userName).ConfigureAwait(false);

            return userBookLicenses != null &&
                   userBookLicenses.Any(x => x.BookId == bookId);
        }
    }
}
