/*
 * Declares an internal book content search that returns SearchResult items for a query.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search
{
    internal interface IBookContentSearchProvider
    {
        IEnumerable<SearchResult> Search(string query);
    }
}
