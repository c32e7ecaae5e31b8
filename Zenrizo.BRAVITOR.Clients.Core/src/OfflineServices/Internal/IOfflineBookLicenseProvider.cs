/*
 * Offline storage of book license information for each user. SaveOfflineBookLicensesAsync stores a
 * list of BookLicenseInfo under a user name, and GetOfflineBookLicensesAsync returns the list for
 * that user name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineBookLicenseProvider
    {
        Task<IList<BookLicenseInfo>> GetOfflineBookLicensesAsync(string userName);

        Task SaveOfflineBookLicensesAsync(string userName, IList<BookLicenseInfo> licenses);
    }
}
