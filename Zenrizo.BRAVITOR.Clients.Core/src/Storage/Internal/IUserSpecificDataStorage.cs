/*
 * Loads, saves and removes a value of type T, keyed by user name only.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IUserSpecificDataStorage<T>
    {
        Task<T> LoadAsync(string userName);
        Task RemoveAsync(string userName);
        Task SaveAsync(string userName, T data);
    }
}
