using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage
{
    /// <summary>
    /// Data storage for encrypted data that could including individual encryption keys for storing the file.
    /// Use this only for non-sensitive file content since the encryption key usually will be stored directly in the file as well.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    public interface IEncryptionKeySpecificDataStorage<T>
    {
        /// <summary>
        /// The same key used to save must be given to load.
        /// </summary>
        Task<T> LoadAsync(byte[] encryptionKey);

        Task RemoveAsync();

        Task SaveAsync(byte[] encryptionKey, T data);
    }
}
