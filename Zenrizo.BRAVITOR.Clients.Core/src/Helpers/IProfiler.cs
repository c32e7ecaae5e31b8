/*
 * Declares timing and logging a named operation, with an async overload and a synchronous
 * overload.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Helpers
{
    public interface IProfiler
    {
        Task MeasureAndLogAsync(string operationName, Func<Task> asyncAction);

        void MeasureAndLog(string operationName, Action action);
    }
}
