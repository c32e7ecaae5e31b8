/*
 * Chooses no search, exact matching or word matching for a query, based on length limits and a
 * flag from SearchAlgorithmConfiguration.
 */
using Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	internal class SearchAlgorithmSelector
	{
		private readonly SearchAlgorithmConfiguration searchAlgorithmConfiguration;

		private readonly TextCleaner textCleaner;

		public SearchAlgorithmSelector(SearchAlgorithmConfiguration searchAlgorithmConfiguration)
		{
			this.searchAlgorithmConfiguration = searchAlgorithmConfiguration;
			this.textCleaner = new TextCleaner();
		}

		public SearchAlgorithm SelectSearchAlgorithm(string query)
		{
			if (string.IsNullOrWhiteSpace(query))
			{
				return SearchAlgorithm.None;
			}

			if (query.Length < this.searchAlgorithmConfiguration.MinimumAllowedQueryLength)
			{
				return SearchAlgorithm.None;
			}

			if (this.UseExactMatchBasedFinder(query))
			{
				return SearchAlgorithm.ExactMatchBased;
			}

			return SearchAlgorithm.WordBased;
		}

		private bool UseExactMatchBasedFinder(string query)
		{
			// When word-based search is disabled, every query that passed the length checks uses
			// exact matching.
			if (!this.searchAlgorithmConfiguration.AllowUsingWordBasedAlgorithm)
			{
				return true;
			}

			// When word-based search is allowed, queries below this second limit always go to it.
			if (query.Length < this.searchAlgorithmConfiguration.MinimumAllowedQueryLengthForExactMatchBasedAlgorithm)
			{
				return false;
			}

			// Spaces are removed first, so only other non-indexable characters force exact
			// matching; a plain multi-word query still goes to word-based search.
			return this.textCleaner.ContainsNonIndexableCharacters(query.Replace(" ", string.Empty));
		}
	}
}
