/*
 * Times a synchronous action or an awaited asynchronous one with a Stopwatch and writes the
 * elapsed milliseconds at debug level to the injected logger. The line is written in a finally
 * block, and any exception then propagates unchanged to the caller.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Helpers.Internal
{
    /// <summary>
    /// Measures an action with a stopwatch and logs its duration, also when it throws.
    /// </summary>
    internal class StopwatchProfiler : IProfiler
    {
        private readonly ILogger logger;

        public StopwatchProfiler(ILogger logger)
        {
            this.logger = logger;
        }

        public async Task MeasureAndLogAsync(string operationName, Func<Task> asyncAction)
        {
            // Started before asyncAction is called, so the time covers creating the task as well
            // as awaiting it.
            var stopwatch = Stopwatch.StartNew();
            try
            {
                await asyncAction().ConfigureAwait(false);
            }
            finally
            {
                logger.DebugFormat("{0} took {1} ms", operationName, stopwatch.ElapsedMilliseconds);
            }
        }

        public void MeasureAndLog(string operationName, Action action)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                action();
            }
            finally
            {
                // For an operation named "Load" this writes, for example, "Load took 42 ms";
                // ElapsedMilliseconds is truncated to whole milliseconds.
                logger.DebugFormat("{0} took {1} ms", operationName, stopwatch.ElapsedMilliseconds);
            }
        }
    }
}
