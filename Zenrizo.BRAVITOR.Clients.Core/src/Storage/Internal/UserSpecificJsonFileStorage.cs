using System;
using System.Text;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.Crypto;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    /// <summary>
    /// Storage that stores user-specific data with encryption and user-binding.
    /// </summary>
    internal class UserSpecificJsonFileStorage<T> : IUserSpecificDataStorage<T>
    {
        private readonly IOfflineStorageConfiguration configuration;
        private readonly IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase;
        private readonly IUserMachineSpecificCrypter userMachineSpecificCrypter;
        private readonly ISystemInfoProvider systemInfoProvider;

        public UserSpecificJsonFileStorage(IOfflineStorageConfiguration configuration,
            ISystemInfoProvider systemInfoProvider, IUserMachineSpecificCrypter userMachineSpecificCrypter,
            IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase)
        {
            this.configuration = configuration;
            this.systemInfoProvider = systemInfoProvider;
            this.userMachineSpecificCrypter = userMachineSpecificCrypter;
            this.encryptedJsonFileDataStorageBase = encryptedJsonFileDataStorageBase;
        }

        /// <summary>
        /// Loads an object from the encrypted storage.
        /// </summary>
        /// <param name="userName">The user's name to use when decrypting.</param>
        /// <returns>Deserialized object instance.</returns>
        public async Task<T> LoadAsync(string userName)
        {
            // The same user name selects both the folder and the decryption key, so a file only
            // decrypts for the user and machine that wrote it.
            var storageFilePath = GetStorageFilePath(userName);
            // The hardware id is part of the key, so data saved on another machine cannot be read
            // here, even for the same user.
            var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);

            // The lambda captures the user name and hardware id read above, so decryption uses
            // exactly the values that were current when the load started.
            Func<byte[], Task<byte[]>> decryptionMethod = (b) => userMachineSpecificCrypter.DecryptAsync(userName, systemHardwareId, b);
            return await encryptedJsonFileDataStorageBase.LoadAsync(storageFilePath, decryptionMethod, Encoding.UTF8).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes any cached data stored for the user.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <returns>Task.</returns>
        public async Task RemoveAsync(string userName)
        {
            var storageFilePath = GetStorageFilePath(userName);
            await encryptedJsonFileDataStorageBase.RemoveAsync(storageFilePath).ConfigureAwait(false);
        }

        /// <summary>
        /// Saves the supplied object to the encrypted storage.
        /// </summary>
        /// <param name="userName">The user's name to use when encrypting.</param>
        /// <param name="data">The object to serialize and store.</param>
        /// <returns>Async task.</returns>
        public async Task SaveAsync(string userName, T data)
        {
            // The hardware id is read before the path is built; it must match the id read on load,
            // or the saved file cannot be decrypted later.
            var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);
            var filePath = GetStorageFilePath(userName);
            // JSON text is encoded as UTF-8 before encryption, which must match the UTF-8 decoding
            // passed in LoadAsync.
            Func<string, Task<byte[]>> encryptionMethod = (s) => userMachineSpecificCrypter.EncryptAsync(userName, systemHardwareId, Encoding.UTF8.GetBytes(s));
            await encryptedJsonFileDataStorageBase.SaveAsync(filePath, encryptionMethod, data).ConfigureAwait(false);
        }

        private string GetStorageFilePath(string userName)
        {
            string userSpecificBasePath = configuration.GetStoragePathForUser(userName);
            // The file name depends only on T, so each user folder holds at most one file per
            // stored type.
            return System.IO.Path.Combine(userSpecificBasePath, configuration.GetFileNameForType(typeof(T)));
        }
    }
}
