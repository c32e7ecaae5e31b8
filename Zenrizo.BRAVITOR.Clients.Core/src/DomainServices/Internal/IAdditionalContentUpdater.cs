/*
 * Declares one asynchronous operation that updates additional content.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.DomainServices.Internal
{
    internal interface IAdditionalContentUpdater
    {
        Task UpdateAdditionalContentAsync();
    }
}
