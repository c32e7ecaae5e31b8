/*
 * Declares a separate Exception subclass with empty, message and message-plus-cause constructors,
 * all handled by the base Exception.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class JobNotFoundException : Exception
	{
		public JobNotFoundException() { }
		public JobNotFoundException(string message) : base(message) { }
		public JobNotFoundException(string message, Exception innerException) : base(message, innerException) { }
	}
}
