/*
 * Stores a value of type T in a file at a given path. SaveAsync takes a function that encrypts a
 * JSON string into bytes, and LoadAsync takes one that decrypts bytes, plus an Encoding.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    internal interface IEncryptedJsonFileDataStorageBase<T>
    {
        Task<T> LoadAsync(string storageFilePath, System.Func<byte[], Task<byte[]>> decryptData, Encoding encoding);

        Task RemoveAsync(string storageFilePath);

        Task SaveAsync(string storageFilePath, System.Func<string, Task<byte[]>> encryptJsonData, T data);
    }
}
