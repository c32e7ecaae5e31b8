/*
 * Declares a separate exception type that carries a message and can wrap an inner exception,
 * passing both to Exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
  public class ApplicationMemoryException : Exception
  {
    public ApplicationMemoryException(string message) : base(message)
    {
    }

    public ApplicationMemoryException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
}
