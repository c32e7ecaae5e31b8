/*
 * Loads, saves and removes a value of type T, keyed by both a user name and a book id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IUserBookSpecificDataStorage<T>
    {
        Task<T> LoadAsync(string userName, Guid bookId);
        Task RemoveAsync(string userName, Guid bookId);
        Task SaveAsync(string userName, Guid bookId, T data);
    }
}
