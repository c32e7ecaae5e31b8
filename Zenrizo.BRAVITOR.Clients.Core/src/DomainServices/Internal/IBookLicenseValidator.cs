/*
 * Declares a per-user check of whether a book has a valid license.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IBookLicenseValidator
    {
        Task<bool> UserHasValidLicenseForBookAsync(string userName, Guid bookId);
    }
}
