/*
 * Offline storage for a book's list of additional files, keyed by both a user name and a book id.
 * The save method and the get method address the list through that same pair.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOfflineAdditionalContentProvider
    {
        Task<IList<AdditionalFile>> GetAdditionalContentAsync(string userName, Guid bookId);

        Task SaveAdditionalContentAsync(string userName, Guid bookId, IList<AdditionalFile> additionalContent);
    }
}
