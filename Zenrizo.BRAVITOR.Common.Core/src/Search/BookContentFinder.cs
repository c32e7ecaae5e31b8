/*
 * Runs a book-wide search by asking SearchAlgorithmSelector which algorithm suits the query and
 * handing the query and result cap to the matching finder. Both finders are built once in the
 * constructor over the same index and preview settings and reused on every call.
 */
using System;
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search
{
    public class BookContentFinder
    {
        private readonly WordBasedFinder wordBasedFinder;
        private readonly ExactMatchBasedFinder exactMatchBasedFinder;
        private readonly SearchAlgorithmSelector searchAlgorithmSelector;
       
        public BookContentFinder(BookSearchIndex index, ResultPreviewConfiguration resultPreviewConfiguration,
            SearchAlgorithmConfiguration searchAlgorithmConfiguration)
        {
            exactMatchBasedFinder = new ExactMatchBasedFinder(index, resultPreviewConfiguration);
            wordBasedFinder = new WordBasedFinder(index, resultPreviewConfiguration);
            searchAlgorithmSelector = new SearchAlgorithmSelector(searchAlgorithmConfiguration);
        }

        public IList<SearchResult> Search(string query, int? maxSearchResults)
        {
            var selectedAlgorithm = searchAlgorithmSelector.SelectSearchAlgorithm(query);
            // None yields an empty array without searching; an enum value not listed here throws
            // InvalidOperationException.
            switch (selectedAlgorithm)
            {
                case SearchAlgorithm.None:
                    return new SearchResult[0];
                case SearchAlgorithm.ExactMatchBased:
                    return exactMatchBasedFinder.Search(query, maxSearchResults);
                case SearchAlgorithm.WordBased:
                    return wordBasedFinder.Search(query, maxSearchResults);
                default:
                    throw new InvalidOperationException("Unknown searchAlgorithm");
            }
        }
    }
}
