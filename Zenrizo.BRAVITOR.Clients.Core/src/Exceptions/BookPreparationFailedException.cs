/*
 * Declares a separate Exception subclass; along with the message and message-plus-cause
 * constructors, a parameterless one lets it be thrown with no message.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class BookPreparationFailedException : Exception
	{
		public BookPreparationFailedException() { }
		public BookPreparationFailedException(string message) : base(message) { }
		public BookPreparationFailedException(string message, Exception innerException) : base(message, innerException) { }
	}
}
