/*
 * Makes the timers the shared code asks for, each backed by a thread pool timer.
 */
using System;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidTimerFactory : ITimerFactory
    {
        /// <inheritdoc />
        public ITimer CreateTimer(Func<Task> callback, TimeSpan interval, Action<Exception> errorCallback)
        {
            // Creating the timer starts it, so the callback first runs one interval after this
            // call.
            return new AndroidTimer(callback, interval, errorCallback);
        }
    }
}
