using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    /// <summary>
    /// The book index was used before it was loaded, or its sources are incomplete.
    /// </summary>
    public class InvalidBookIndexingState : Exception
    {
        public InvalidBookIndexingState(string message)
            : base(message)
        {

        }
    }
}
