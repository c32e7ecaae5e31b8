/*
 * Declares storing the current book's access time asynchronously.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IBookAccessTimesSaver
    {
        Task StoreCurrentBookAccessTimeAsync();
    }
}
