/*
 * Runs an async callback again and again on a thread pool timer. Each tick blocks until the
 * callback's task ends. Any failure goes to the error callback and is also sent to the crash
 * report manager.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Galnevo.PCL.Infrastructure;
using ITimer = Zenrizo.BRAVITOR.Clients.Core.Infrastructure.ITimer;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidTimer : ITimer
    {
        private readonly Func<Task> callback;

        private readonly TimeSpan interval;

        private readonly Action<Exception> errorCallback;

        private readonly Timer timer;

        public AndroidTimer(Func<Task> callback, TimeSpan interval, Action<Exception> errorCallback)
        {
            this.callback = callback;
            this.interval = interval;
            this.errorCallback = errorCallback;
            // The timer starts at once, and its first tick comes one interval after construction.
            this.timer = new Timer(TimerElapsed, null, this.interval, this.interval);
        }

        public void Continue()
        {
            // On resume the next tick waits a full interval, not what was left of the old one.
            this.timer.Change(this.interval, this.interval);
        }

        public void Pause()
        {
            // A value of -1 (infinite) stops both the due time and the period.
            this.timer.Change(-1, -1);
        }

        private void TimerElapsed(object unusedState)
        {
            try
            {
                // Wait wraps task failures in an AggregateException. A callback that throws before
                // returning a task reaches the second catch instead.
                this.callback().Wait();
            }
            catch (AggregateException ae)
            {
                // Flatten unwraps nested aggregates, so each exception reaches the error callback
                // on its own, and then the whole aggregate is reported once.
                foreach (var ex in ae.Flatten().InnerExceptions)
                {
                    this.errorCallback(ex);
                }
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(ae, null);
            }
            catch (Exception e)
            {
                this.errorCallback(e);
                ServiceLocator.Container.GetInstance<ICrashReportManager>().SendException(e, null);
            }
        }
    }
}
