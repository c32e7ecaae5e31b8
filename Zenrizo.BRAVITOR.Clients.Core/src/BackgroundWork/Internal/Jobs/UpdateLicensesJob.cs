/*
 * For a logged-in user, fetches every book license from the online provider using the machine's
 * hardware id and stores them through the offline provider under the user's name. RunAsync only
 * gates on the user context, while UpdateLicensesAsync does the fetch, the save and a debug log
 * line.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork.Internal.Jobs
{
    internal class UpdateLicensesJob : IJob
    {
        private readonly ILogger logger;
        private readonly IOfflineBookLicenseProvider offlineBookLicenseProvider;
        private readonly IOnlineBookLicenseProvider onlineBookLicenseProvider;
        private readonly ISystemInfoProvider systemInfoProvider;
        private readonly UserContext userContext;

        public UpdateLicensesJob(ILogger logger, IOnlineBookLicenseProvider onlineBookLicenseProvider,
            IOfflineBookLicenseProvider offlineBookLicenseProvider, ISystemInfoProvider systemInfoProvider,
            UserContext userContext)
        {
            this.logger = logger;
            this.onlineBookLicenseProvider = onlineBookLicenseProvider;
            this.offlineBookLicenseProvider = offlineBookLicenseProvider;
            this.systemInfoProvider = systemInfoProvider;
            this.userContext = userContext;
        }

        public async Task RunAsync()
        {
            // The gate is the user context's login flag, not the server connection state that the
            // other jobs check.
            if (!this.userContext.IsLoggedInUser)
            {
                return;
            }

            await UpdateLicensesAsync().ConfigureAwait(false);
        }

        private async Task UpdateLicensesAsync()
        {
            // The hardware id is fetched first because the online license request is keyed by it.
            var hardwareId = await this.systemInfoProvider.GetSystemHardwareIdAsync();
            var bookLicenses = await this.onlineBookLicenseProvider.GetAllBookLicensesAsync(hardwareId).ConfigureAwait(false);

            // A null result leaves the stored offline licenses untouched and logs nothing, while
            // any non-null result, even an empty one, is saved.
            if (bookLicenses != null)
            {
                await this.offlineBookLicenseProvider.SaveOfflineBookLicensesAsync(this.userContext.User.UserName, bookLicenses).ConfigureAwait(false);
                this.logger.DebugFormat("Retrieved online book licenses for user '{0}' and stored them offline", this.userContext.User.UserName);
            }
        }
    }
}
