/*
 * Raised when a bdb2 header has the wrong marker or a wrong-length layout.
 */
using System;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public class InvalidHeaderException : Exception
    {
        public InvalidHeaderException()
        {
        }

        public InvalidHeaderException(string message) : base(message)
        {
        }
    }
}
