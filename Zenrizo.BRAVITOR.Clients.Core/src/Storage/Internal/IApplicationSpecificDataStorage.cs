/*
 * Loads, saves and removes one value of type T. None of the three calls takes a user or book key.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IApplicationSpecificDataStorage<T>
    {
        Task<T> LoadAsync();
        Task RemoveAsync();
        Task SaveAsync(T data);
    } 
}
