/*
 * Declares a separate Exception subclass so callers can catch this case on its own; its
 * constructors take nothing, a message, or a message with an inner exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class PersistingUserContextFailedException : Exception
    {
        public PersistingUserContextFailedException() { }
        public PersistingUserContextFailedException(string message) : base(message) { }
        public PersistingUserContextFailedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
