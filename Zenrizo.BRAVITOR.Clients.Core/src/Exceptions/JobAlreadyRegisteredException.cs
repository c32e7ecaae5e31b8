/*
 * Declares a separate Exception subclass; the parameterless constructor relies on Exception's
 * default message, and the others forward a message and an optional cause.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
	public class JobAlreadyRegisteredException : Exception
	{
		public JobAlreadyRegisteredException() { }
		public JobAlreadyRegisteredException(string message) : base(message) { }
		public JobAlreadyRegisteredException(string message, Exception innerException) : base(message, innerException) { }
	}
}
