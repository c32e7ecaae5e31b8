/*
 * Plain exception with a parameterless constructor and a message constructor; it adds no state of
 * its own.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Exceptions
{
    public class JobExecutionFailedException : Exception
    {
        public JobExecutionFailedException()
        {
            // NOP
        }

        public JobExecutionFailedException(string message)
            : base(message)
        {
            // NOP
        }
    }
}
