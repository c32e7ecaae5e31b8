/*
 * Contract for a timer that can be paused and continued again.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface ITimer
    {
        void Continue();
        void Pause();
    }
}
