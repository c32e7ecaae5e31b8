/*
 * Declares starting work without awaiting it, given either as an async function or as a plain
 * action, each with a description. Delayed variants also take a delay in milliseconds.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Helpers
{
    public interface IActionTrigger
    {
        void FireAndForget(Func<Task> taskToExecute, string description);

        void FireAndForget(Action actionToExecute, string description);

        void FireAndForgetWithDelay(Func<Task> taskToExecute, int millisecondsDelay, string description);

        void FireAndForgetWithDelay(Action actionToExecute, int millisecondsDelay, string description);
    }
}
