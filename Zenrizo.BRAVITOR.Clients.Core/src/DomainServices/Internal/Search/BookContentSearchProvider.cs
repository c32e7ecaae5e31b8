/*
 * Searches the text of the currently loaded book. Search resolves the book from the user context
 * and gets the cached search index for its id and version. It runs a new BookContentFinder built
 * from that index and the preview and algorithm configurations, limited by the maximum result
 * count read once at construction. Exceptions from the finder are logged and turned into an empty
 * list. An incomplete context makes GetCurrentBook throw before the try, so that error reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search
{
	/// <summary>
	/// Class facilitating search in book content.
	/// </summary>
	internal class BookContentSearchProvider : IBookContentSearchProvider
	{
		private readonly ResultPreviewConfiguration resultPreviewConfiguration;
		private readonly SearchAlgorithmConfiguration searchAlgorithmConfiguration;
		private readonly IBookIndexCacher bookContentIndexProvider;
		private readonly Func<UserContext> userContextFactory;
		private readonly int? maxSearchResults;
		private readonly ILogger logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="BookContentSearchProvider"/> class.
		/// </summary>
		public BookContentSearchProvider(ILogger logger, ResultPreviewConfiguration resultPreviewConfiguration, SearchAlgorithmConfiguration searchAlgorithmConfiguration, IConfigurationProvider configurationProvider, IBookIndexCacher bookContentIndexProvider, Func<UserContext> userContextFactory)
		{
			this.logger = logger;
			this.resultPreviewConfiguration = resultPreviewConfiguration;
			this.searchAlgorithmConfiguration = searchAlgorithmConfiguration;
			this.bookContentIndexProvider = bookContentIndexProvider;
			this.userContextFactory = userContextFactory;

			// Read once, so configuration changes after construction are not applied; a null value
			// is passed to the finder as is.
			this.maxSearchResults = configurationProvider.GetSearchConfiguration().MaxAllowedSearchResults;
		}

		/// <summary>
		/// Search for a phrase in the book.
		/// </summary>
		public IEnumerable<SearchResult> Search(string query)
		{
			// Runs outside the try, so an InvalidOperationException for a missing book is not
			// caught or logged here.
			Book book = this.GetCurrentBook();

			BookSearchIndex currentBook = this.bookContentIndexProvider.GetBookSearchIndex(book.Id, book.BookVersion);
			// A new finder is built for every query; any reuse between queries comes only from the
			// index the cacher returns.
			var engine = new BookContentFinder(currentBook, this.resultPreviewConfiguration, this.searchAlgorithmConfiguration);
			try
			{
				return engine.Search(query, this.maxSearchResults);
			}
			catch (Exception e) // searchEngine.Search can throw an exception when preparing the query
			{
				this.logger.Error("Error in the search engine (search in text)", e);
				// An empty list looks the same to callers as a search with no matches.
				return new List<SearchResult>();
			}
		}

		private Book GetCurrentBook()
		{
			UserContext context = this.userContextFactory();
			if (!context.IsComplete)
			{
				throw new InvalidOperationException("Accessing AnnotationsSearchProvider when no book is loaded.");
			}

			Book book = context.Book;
			return book;
		}
	}
}
