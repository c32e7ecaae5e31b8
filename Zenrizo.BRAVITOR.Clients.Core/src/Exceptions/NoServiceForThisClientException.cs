/*
 * Plain exception that carries only a caller-supplied error message, with no status code or other
 * data.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class NoServiceForThisClientException : Exception
    {
        public NoServiceForThisClientException(string errorMessage)
            : base(errorMessage)
        {
            // NOP
        }
    }
}
