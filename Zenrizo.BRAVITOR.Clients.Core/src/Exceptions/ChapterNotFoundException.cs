/*
 * Declares a separate Exception subclass with empty, message and message-plus-inner-exception
 * constructors, each forwarding its arguments to the base Exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class ChapterNotFoundException : Exception
	{
		public ChapterNotFoundException() { }
		public ChapterNotFoundException(string message) : base(message) { }
		public ChapterNotFoundException(string message, Exception innerException) : base(message, innerException) { }
	}
}
