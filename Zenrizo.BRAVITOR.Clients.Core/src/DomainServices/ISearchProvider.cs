/*
 * Declares synchronous search over annotations and over book content, each taking a query string
 * and returning a sequence of results.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices
{
    public interface ISearchProvider
    {
        IEnumerable<AnnotationSearchResult> SearchInAnnotations(string query);

        IEnumerable<SearchResult> SearchInBookContent(string query);
    }
}
