/*
 * Fetches a book's list of additional files from the server by book id. Unlike the offline
 * counterpart, it takes no user name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

namespace Zenrizo.BRAVITOR.Clients.Core.OnlineServices.Internal.Interfaces
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IOnlineAdditionalContentProvider
    {
        Task<IList<AdditionalFile>> GetAdditionalContentAsync(Guid bookId);
    }
}
