/*
 * Searches the reader's non-deleted annotations in the currently loaded book. Search requires a
 * complete user context and gets the book through GetCurrentBook. It loads the cached search index
 * for that book's id and version, and copies the reading user's annotations for that version from
 * a content snapshot into AnnotationData records. The index, the records and both configurations
 * go to a new AnnotationsFinder on each call, capped by the configured maximum result count.
 * Errors from the finder are logged and become an empty result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal;
using Zenrizo.BRAVITOR.Common.Core.Search;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal.Search
{
	/// <summary>
	/// Shared implementation for the annotation search and related searches.
	/// </summary>
	internal class AnnotationsSearchProvider : IAnnotationsSearchProvider
	{
		private readonly Func<UserContext> userContextFactory;
		private readonly ILogger logger;
		private readonly ResultPreviewConfiguration resultPreviewConfiguration;
		private readonly SearchAlgorithmConfiguration searchAlgorithmConfiguration;
		private readonly IBookIndexCacher bookContentIndexProvider;
		private readonly int? maxSearchResults;

		/// <summary>
		/// Initializes a new instance of the <see cref="AnnotationsSearchProvider"/> class.
		/// </summary>
		public AnnotationsSearchProvider(Func<UserContext> userContextFactory, ILogger logger, ResultPreviewConfiguration resultPreviewConfiguration, SearchAlgorithmConfiguration searchAlgorithmConfiguration, IConfigurationProvider configurationProvider, IBookIndexCacher bookContentIndexProvider)
		{
			this.userContextFactory = userContextFactory;
			this.logger = logger;
			this.resultPreviewConfiguration = resultPreviewConfiguration;
			this.searchAlgorithmConfiguration = searchAlgorithmConfiguration;
			this.bookContentIndexProvider = bookContentIndexProvider;

			// The limit is read once, at construction, so later configuration changes are not
			// seen; a null value is passed to the finder unchanged.
			this.maxSearchResults = configurationProvider.GetSearchConfiguration().MaxAllowedSearchResults;
		}

		/// <summary>
		/// Search in the reader's annotations of the current book.
		/// </summary>
		public IEnumerable<AnnotationSearchResult> Search(string query)
		{
			UserContext context = this.userContextFactory();
			// An incomplete context fails here with a general Exception, before GetCurrentBook's
			// own check; both throws sit outside the try, so they reach the caller rather than
			// being logged.
			if (!context.IsComplete)
			{
				throw new Exception("Search is not ready to use, user context is incomplete");
			}

			Book book = this.GetCurrentBook();

			BookSearchIndex bookSearchIndex = this.bookContentIndexProvider.GetBookSearchIndex(book.Id, book.BookVersion);
			UserContentSnapshot snapshot = context.UserContentStorage.GetUserContentSnapshot(book.BookVersion);
			// Only the reading user's annotations are searched, and records flagged IsDeleted,
			// such as pending deletions, are dropped.
			Annotation[] activeAnnotations = snapshot.AllReadingUserAnnotations.Where(x => !x.IsDeleted).ToArray();
			// The projection is lazy and runs only when ToList is called inside the try below.
			IEnumerable<AnnotationData> annotations = activeAnnotations.Select(x => new AnnotationData
			{
				ChapterNumber = x.ChapterNumber,
				StartId = x.StartId,
				EndId = x.EndId,
				Id = x.Id,
				MarkedText = x.MarkedText,
				Text = x.Text,
				AuthorFirstName = x.AuthorFirstName,
				AuthorLastName = x.AuthorLastName,
				Created = x.Created,
			});

			var engine = new AnnotationsFinder(bookSearchIndex, this.resultPreviewConfiguration, this.searchAlgorithmConfiguration);
			try
			{
				return engine.Search(query, annotations.ToList(), this.maxSearchResults);
			}
			catch (Exception e) // searchEngine.Search can throw an exception when preparing the query
			{
				this.logger.Error("Error in the search engine (search in text)", e);
				// Callers cannot tell a failed search from one with no matches.
				return new AnnotationSearchResult[] { };
			}
		}

		/// <summary>
		/// Calls the context factory again rather than reusing the caller's context, and throws
		/// InvalidOperationException if that context is incomplete.
		/// </summary>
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
