/*
 * Finds phrase matches through the positional word index. The query is tokenized and each token is
 * cleaned, then each term's WordVector is looked up. A position counts as a hit when every later
 * term appears at the next successive positions. Each position encodes both chapter and offset; it
 * is decoded into a WordBasedSearchHit, which Search turns into a SearchResult and
 * SearchForHitsOnly groups by chapter. A query with no terms, or any term missing from the index,
 * yields no results.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;
using Zenrizo.BRAVITOR.Common.Core.Tokenizer;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	internal class WordBasedFinder
	{
		private readonly BookSearchIndex index;

		private readonly SearchResultBuilder searchResultBuilder;

		private readonly StandardTokenizer tokenizer;

		private readonly TextCleaner textCleaner;

		public WordBasedFinder(BookSearchIndex index, ResultPreviewConfiguration resultPreviewConfiguration)
		{
			this.index = index;
			this.searchResultBuilder = new SearchResultBuilder(resultPreviewConfiguration);
			this.tokenizer = new StandardTokenizer();
			this.textCleaner = new TextCleaner();
		}

		public IList<SearchResult> Search(string query, int? maxSearchResults)
		{
			var terms = GetSearchTerms(query);

			var termsCount = terms.Length;

			var vectors = GetVectorsFromIndex(terms, termsCount);

			if (vectors == null)
			{
				return new SearchResult[0];
			}

			// A null cap means no limit.
			var hitPositions = GetHitPositions(maxSearchResults ?? int.MaxValue, vectors);

			var results = GenerateResultsFromHits(hitPositions, termsCount);

			return results;
		}

		public WordBasedSearchHitsInChapters SearchForHitsOnly(string query)
		{
			var terms = GetSearchTerms(query);

			var termsCount = terms.Length;

			var vectors = GetVectorsFromIndex(terms, termsCount);

			if (vectors == null)
			{
				return new WordBasedSearchHitsInChapters();
			}

			var hitPositions = GetHitPositions(int.MaxValue, vectors);

			var hitsInChapters = GenerateChapterGroupedHitsResult(hitPositions, termsCount);

			return hitsInChapters;
		}

		private WordBasedSearchHitsInChapters GenerateChapterGroupedHitsResult(IEnumerable<int> hitPositions, int queryTermsCount)
		{
			var hitsInChapters = new WordBasedSearchHitsInChapters();

			foreach (var hitPosition in hitPositions)
			{
				var wordBasedSearchHitFromPositionInIndex = GetWordBasedSearchHitFromPositionInIndex(hitPosition, queryTermsCount);

				hitsInChapters.AddResultHitToChapter(wordBasedSearchHitFromPositionInIndex.ChapterNumber, wordBasedSearchHitFromPositionInIndex);
			}

			return hitsInChapters;
		}

		private List<SearchResult> GenerateResultsFromHits(
			IEnumerable<int> hitPositions,
			int queryTermsCount)
		{
			var results = new List<SearchResult>();

			foreach (var hitPosition in hitPositions)
			{
				var wordBasedSearchHitFromPositionInIndex = GetWordBasedSearchHitFromPositionInIndex(hitPosition, queryTermsCount);

				var buildResult = this.searchResultBuilder.BuildResult(wordBasedSearchHitFromPositionInIndex);

				results.Add(buildResult);
			}

			return results;
		}

		private List<int> GetHitPositions(int maxHits, WordVector[] foundVectors)
		{
			var hitPositions = new List<int>();
			var found = 0;

			// Candidates come only from the first term's vector, and term + i must appear in the
			// i-th vector. Example: for "red car" with red at 2000015, a hit needs 2000016 in
			// car's vector.
			foreach (var term in foundVectors[0].Vector)
			{
				var match = false;
				for (var i = 1; i < foundVectors.Length; i++)
				{
					// Setting match here marks the candidate as rejected; the inner loop stops at
					// the first term that does not line up.
					if (!foundVectors[i].Vector.Contains(term + i))
					{
						match = true;
						break;
					}
				}

				if (!match)
				{
					found++;
					hitPositions.Add(term);
				}

				// Checked after every candidate, so with maxHits = 3 the scan stops right after
				// the third hit.
				if (found >= maxHits)
				{
					break;
				}
			}

			return hitPositions;
		}

		private string[] GetSearchTerms(string query)
		{
			var queryText = query.Trim();

			// Each token is cleaned with CleanTextForIndexing before it is used as a key into
			// index.Vectors.
			var terms = this
							.tokenizer.Tokenize(queryText).Select(x => this.textCleaner.CleanTextForIndexing(x, false))
							.ToArray();

			return terms;
		}

		private WordVector[] GetVectorsFromIndex(string[] terms, int termsCount)
		{
			// Zero terms returns null, which both public methods treat as no hits.
			if (termsCount == 0)
			{
				return null;
			}

			var foundVectors = new WordVector[termsCount];

			for (var i = 0; i < termsCount; i++)
			{
				WordVector foundWord;
				// A single unknown term means the phrase cannot occur, so the whole lookup ends
				// with null.
				if (!this.index.Vectors.TryGetValue(terms[i], out foundWord))
				{
					return null;
				}
				foundVectors[i] = foundWord;
			}

			return foundVectors;
		}

		private WordBasedSearchHit GetWordBasedSearchHitFromPositionInIndex(int hitPosition, int queryTermsCount)
		{
			// Positions are chapter * 1,000,000 + offset; for example, 3000042 decodes to chapter
			// 3, offset 42 in that chapter's preview string.
			var chapter = hitPosition / 1000000;
			var positionInChapter = hitPosition % 1000000;
			var chapterIndexMap = this.index.ChapterPreviewIndexMap[chapter];

			var wordBasedSearchHit = new WordBasedSearchHit
			{
				ChapterText = this.index.ChapterPreviewStrings[chapter],
				ChapterTextLength = this.index.ChapterPreviewStrings[chapter].Length,
				ChapterNumber = chapter,
				HitLocation = positionInChapter,
				ChapterIndexMap = chapterIndexMap,
				QueryTermsCount = queryTermsCount
			};

			return wordBasedSearchHit;
		}
	}
}
