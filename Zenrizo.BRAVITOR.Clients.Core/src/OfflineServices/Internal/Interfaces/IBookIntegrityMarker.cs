/*
 * Completion marks for extracted books, kept per book id and version.
 * MarkExtractedBookAsCompletelyAsync sets a mark, IsBookExtractedCompletelyAsync queries it and
 * RemoveBookCompleteMarkAsync clears it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IBookIntegrityMarker
    {
        Task<bool> IsBookExtractedCompletelyAsync(Guid bookId, short version);

        Task MarkExtractedBookAsCompletelyAsync(Guid bookId, short version);

        Task RemoveBookCompleteMarkAsync(Guid bookId, short version);
    }
}
