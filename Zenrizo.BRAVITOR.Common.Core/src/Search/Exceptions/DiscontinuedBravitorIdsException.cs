using System;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Exceptions
{
    /// <summary>
    /// Thrown when the word ids of a chapter do not run 0, 1, 2, ... without gaps.
    /// </summary>
    public class DiscontinuedBravitorIdsException : Exception
    {
        public DiscontinuedBravitorIdsException(string message) : base(message)
        {
        }
    }
}
