/*
 * Declares an internal annotation search that returns AnnotationSearchResult items for a query.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search
{
    internal interface IAnnotationsSearchProvider
    {
        IEnumerable<AnnotationSearchResult> Search(string query);
    }
}
