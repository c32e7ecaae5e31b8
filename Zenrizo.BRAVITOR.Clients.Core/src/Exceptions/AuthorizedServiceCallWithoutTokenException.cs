/*
 * Declares a separate Exception subclass so callers can catch this case alone; both constructors
 * pass the message and any cause to Exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class AuthorizedServiceCallWithoutTokenException : Exception
	{
		public AuthorizedServiceCallWithoutTokenException(string message) : base(message) { }
		public AuthorizedServiceCallWithoutTokenException(string message, Exception innerException) : base(message, innerException) { }
	}
}
