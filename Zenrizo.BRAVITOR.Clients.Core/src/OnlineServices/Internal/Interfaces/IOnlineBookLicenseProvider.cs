/*
 * Fetches all book licenses from the server as a list of BookLicenseInfo, given an environment
 * identifier string.
 */
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineBookLicenseProvider
    {
        Task<IList<BookLicenseInfo>> GetAllBookLicensesAsync(string environmentIdentifier);
    }
}
