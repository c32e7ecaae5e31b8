/*
 * Limits for searching: a result cap, minimum query lengths, word-based algorithm use, and preview
 * text size.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class SearchConfiguration
    {
        /// <summary>
        /// Nullable, so the result cap may be absent.
        /// </summary>
        public int? MaxAllowedSearchResults { get; set; }

        public int MinimumAllowedQueryLength { get; set; }

        public bool AllowUsingWordBasedAlgorithm { get; set; }

        public int MinimumAllowedQueryLengthForExactMatchBasedAlgorithm { get; set; }

        public int MaxPreviewTextCharacters { get; set; }

        public int WordsBeforeHit { get; set; }
    }
}
