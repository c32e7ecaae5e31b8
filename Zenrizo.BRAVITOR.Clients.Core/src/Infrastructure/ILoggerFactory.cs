/*
 * Returns a logger for the Type of the class that will use it.
 */
using System;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface ILoggerFactory
    {
        ILogger GetLogger(Type callerType);
    }
}
