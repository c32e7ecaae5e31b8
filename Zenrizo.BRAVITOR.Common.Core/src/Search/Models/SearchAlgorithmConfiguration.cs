/*
 * Holds search settings: a general minimum query length, a separate minimum for the exact-match
 * algorithm, and whether the word-based algorithm may be used. The public constructor sets all
 * three, and each one stays settable afterwards through its public setter.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Search.Models
{
    public class SearchAlgorithmConfiguration
    {
        public SearchAlgorithmConfiguration(int minimumAllowedQueryLength, bool allowUsingWordBasedAlgorithm, int minimumAllowedQueryLengthForExactMatchBasedAlgorithm)
        {
            MinimumAllowedQueryLength = minimumAllowedQueryLength;
            AllowUsingWordBasedAlgorithm = allowUsingWordBasedAlgorithm;
            MinimumAllowedQueryLengthForExactMatchBasedAlgorithm = minimumAllowedQueryLengthForExactMatchBasedAlgorithm;
        }

        private SearchAlgorithmConfiguration()
        {
        }

        public bool AllowUsingWordBasedAlgorithm { get; set; }

        public int MinimumAllowedQueryLength { get; set; }
        
        public int MinimumAllowedQueryLengthForExactMatchBasedAlgorithm { get; set; }
    }
}
