/*
 * Creates an ITimer from an async callback, a TimeSpan interval and an errorCallback that receives
 * exceptions.
 */
using System;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface ITimerFactory
    {
        ITimer CreateTimer(Func<Task> callback, TimeSpan interval, Action<Exception> errorCallback);
    }
}
