/*
 * Forwards annotation searches and book text searches to the two providers given in the
 * constructor. The query is passed through unchanged, and their results are returned without
 * filtering or merging.
 */
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search
{
	/// <summary>
	/// One entry point for searching the current book's text and the reader's annotations.
	/// </summary>
	internal class SearchProvider : ISearchProvider
	{
		private readonly IAnnotationsSearchProvider annotationsSearchProvider;
		private readonly IBookContentSearchProvider bookContentSearchProvider;

		public SearchProvider(IAnnotationsSearchProvider annotationsSearchProvider, IBookContentSearchProvider bookContentSearchProvider)
		{
			this.annotationsSearchProvider = annotationsSearchProvider;
			this.bookContentSearchProvider = bookContentSearchProvider;
		}

		public IEnumerable<AnnotationSearchResult> SearchInAnnotations(string query)
		{
			// The enumerable is returned as the provider gives it; if it is lazy, the search runs
			// when the caller enumerates it.
			return this.annotationsSearchProvider.Search(query);
		}

		public IEnumerable<SearchResult> SearchInBookContent(string query)
		{
			return this.bookContentSearchProvider.Search(query);
		}
	}
}
