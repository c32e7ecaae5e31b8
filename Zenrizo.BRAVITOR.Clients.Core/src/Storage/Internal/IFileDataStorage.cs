/*
 * Raw byte storage by file path: it loads, saves and removes a byte array, with no typing or
 * encryption in the contract.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IFileDataStorage
    {
        Task<byte[]> LoadAsync(string storageFilePath);
        Task RemoveAsync(string storageFilePath);
        Task SaveAsync(string storageFilePath, byte[] data);
    }
}
