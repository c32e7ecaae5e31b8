/*
 * Finds case-insensitive literal occurrences of a cleaned query in each chapter's preview string
 * from a BookSearchIndex. Both public searches clean the query once, walk the chapters in the
 * index's enumeration order, and turn each match offset into an ExactMatchSearchHit that carries
 * the chapter text and its index map. Search converts hits into SearchResults through
 * SearchResultBuilder and stops at an optional cap. SearchForHitsOnly keeps every raw hit, grouped
 * by chapter.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	internal class ExactMatchBasedFinder
	{
		private readonly BookSearchIndex index;

		private readonly SearchResultBuilder searchResultBuilder;

		private readonly TextCleaner textCleaner;

		/// <summary>
		///   Initializes a new instance of the <see cref="ExactMatchBasedFinder" /> class.
		/// </summary>
		/// <param name="index">
		///   The <see cref="BookSearchIndex" />.
		/// </param>
		/// <param name="resultPreviewConfiguration">
		///   The <see cref="ResultPreviewConfiguration" />.
		/// </param>
		public ExactMatchBasedFinder(BookSearchIndex index, ResultPreviewConfiguration resultPreviewConfiguration)
		{
			this.index = index;
			this.searchResultBuilder = new SearchResultBuilder(resultPreviewConfiguration);
			this.textCleaner = new TextCleaner();
		}

		/// <summary>
		///   The search method.
		/// </summary>
		/// <param name="query">
		///   The query.
		/// </param>
		/// <param name="maxSearchResults">
		///   The max search results.
		/// </param>
		/// <returns>
		///   The list of <see cref="SearchResult" />.
		/// </returns>
		public IList<SearchResult> Search(string query, int? maxSearchResults)
		{
			string searchQuery = this.GetCleanedQuery(query);

			var searchResults = new List<SearchResult>();

			// Starts at the overall cap and, after each chapter, drops to the number still
			// allowed, so no single chapter's scan can return more than the remaining quota.
			int? hitsRemainingToDiscover = maxSearchResults;

			foreach (var pair in this.index.ChapterPreviewStrings)
			{
				var chapterNumber = pair.Key;
				var chapterText = pair.Value;
				// Every chapter key in ChapterPreviewStrings needs an entry under the same key in
				// ChapterPreviewIndexMap.
				var chapterIndexMap = this.index.ChapterPreviewIndexMap[chapterNumber];

				var searchHits = this.GetSearchHits(
					chapterText,
					                                    chapterIndexMap,
					                                    chapterNumber,
					                                    searchQuery,
					                                    hitsRemainingToDiscover);
				searchResults.AddRange(searchHits.Select(this.searchResultBuilder.BuildResult));

				if (maxSearchResults != null)
				{
					// Example: with a cap of 10 and 4 hits in the first chapter, the next chapter
					// may return at most 6; reaching 0 ends the loop before later chapters are
					// scanned. With a null cap, every chapter is scanned in full.
					hitsRemainingToDiscover = maxSearchResults - searchResults.Count;
					if (hitsRemainingToDiscover <= 0)
					{
						break;
					}
				}
			}

			return searchResults;
		}

		public ExactMatchSearchHitsInChapters SearchForHitsOnly(string query)
		{
			string searchQuery = this.GetCleanedQuery(query);

			var exactMatchSearchHitsInChapters = new ExactMatchSearchHitsInChapters();

			foreach (var pair in this.index.ChapterPreviewStrings)
			{
				var chapterNumber = pair.Key;
				var chapterText = pair.Value;
				var chapterIndexMap = this.index.ChapterPreviewIndexMap[chapterNumber];

				// ToList materializes the lazy regex sequence once, so the Any check and the
				// stored list do not run the match again.
				var searchHits = this.GetSearchHits(
					chapterText,
													chapterIndexMap,
													chapterNumber,
													searchQuery,
													null).ToList();

				// Chapters without a hit get no dictionary entry.
				if (searchHits.Any())
				{
					exactMatchSearchHitsInChapters.HitsInChapter[chapterNumber] = searchHits;
				}
			}

			return exactMatchSearchHitsInChapters;
		}

		private string GetCleanedQuery(string query)
		{
			// Both search paths go through here, so they match the same cleaned form of the query.
			var searchQuery = this.textCleaner.CleanTextForPreview(query, false);
			return searchQuery;
		}

		private IEnumerable<ExactMatchSearchHit> GetSearchHits(
			string chapterText,
			IList<int> chapterIndexMap,
			int chapterNumber,
			string cleanedQuery,
			int? maxResults)
		{
			// The query is regex-escaped, so characters like '.' match literally. Matching ignores
			// case, and matches do not overlap: "aa" in "aaa" yields only offset 0.
			var queryHitsInChapterPreviewLocations = chapterText.GetAllIndexesUsingRegex(cleanedQuery, maxResults);

			var queryLength = cleanedQuery.Length;
			var chapterTextLength = chapterText.Length;

			// The projection is lazy; no scan happens until the caller enumerates it.
			return queryHitsInChapterPreviewLocations.Select(
				x => new ExactMatchSearchHit
					{
						ChapterIndexMap = chapterIndexMap,
						ChapterText = chapterText,
						ChapterTextLength = chapterTextLength,
						IndexOfQueryInChapterText = x,
						CleanedQuery = cleanedQuery,
						CleanedQueryLength = queryLength,
						ChapterNumber = chapterNumber
					});
		}
	}
}
