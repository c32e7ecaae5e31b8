/*
 * Starts work on the thread pool with Task.Run and returns at once. The Action overloads wrap the
 * action in a function returning a completed task, and the no-delay overloads pass a delay of 0.
 * Every path therefore ends in the Func<Task> FireAndForgetWithDelay. Exceptions thrown there are
 * caught inside the task and logged, so none reaches the caller.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Exceptions;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Helpers.Internal
{
    /// <summary>
    /// Runs work on the thread pool without the caller awaiting it; an error is logged as a
    /// <see cref="FireAndForgetException"/> carrying the description.
    /// </summary>
    internal class ActionTriggerWithErrorLogging : IActionTrigger
    {
        private readonly ILogger logger;

        public ActionTriggerWithErrorLogging(ILogger logger)
        {
            this.logger = logger;
        }

        public void FireAndForget(Func<Task> taskToExecute, string description)
        {
            FireAndForgetWithDelay(taskToExecute, 0, description);
        }

        public void FireAndForget(Action actionToExecute, string description)
        {
            FireAndForgetWithDelay(actionToExecute, 0, description);
        }

        public void FireAndForgetWithDelay(Func<Task> taskToExecute, int millisecondsDelay, string description)
        {
            Task.Run(async () =>
            {
                try
                {
                    // Zero or negative delays skip Task.Delay. A delay of -1, which Task.Delay
                    // treats as infinite, starts right away, and values below -1, which Task.Delay
                    // rejects, do not throw.
                    if (millisecondsDelay > 0)
                    {
                        await Task.Delay(millisecondsDelay).ConfigureAwait(false);
                    }
                    await taskToExecute().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Errors from both the delay and the work end here, since the caller holds no
                    // task to observe them.
                    logger.Error(new FireAndForgetException(description, ex));
                }
            });
        }

        public void FireAndForgetWithDelay(Action actionToExecute, int millisecondsDelay, string description)
        {
            // The action runs synchronously inside the Task.Run body, so its exception is caught
            // and logged like a faulted task.
            FireAndForgetWithDelay(() => { actionToExecute(); return Task.CompletedTask; }, millisecondsDelay, description);
        }
    }
}
