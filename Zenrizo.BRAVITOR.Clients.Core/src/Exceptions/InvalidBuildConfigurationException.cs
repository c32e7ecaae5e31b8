/*
 * Declares a separate Exception subclass so catch blocks can single out this case; its three
 * constructors take nothing, a message, or a message with a wrapped cause.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class InvalidBuildConfigurationException : Exception
    {
        public InvalidBuildConfigurationException() { }
        public InvalidBuildConfigurationException(string message) : base(message) { }
        public InvalidBuildConfigurationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
