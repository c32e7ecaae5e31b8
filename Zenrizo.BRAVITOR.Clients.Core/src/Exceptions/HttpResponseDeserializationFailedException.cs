/*
 * Declares an Exception subclass whose only constructor takes both a message and an inner
 * exception to wrap.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class HttpResponseDeserializationFailedException : Exception
	{
		public HttpResponseDeserializationFailedException(string message, Exception innerException) : base(message, innerException) { }
	}
}
