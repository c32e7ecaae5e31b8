/*
 * Declares a unit of background work as one asynchronous run operation.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.BackgroundWork
{
    public interface IJob
    {
        Task RunAsync();
    }
}
