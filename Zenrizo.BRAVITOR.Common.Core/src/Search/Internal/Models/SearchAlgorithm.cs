/*
 * Search strategies: none, exact-match based, or word based.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
    internal enum SearchAlgorithm
    {
        None,
        ExactMatchBased,
        WordBased
    }
}
