/*
 * Stores one value of type T per user and book as an encrypted JSON file, leaving the file
 * reading, writing and deletion to the injected encrypted JSON storage base. Every operation first
 * builds the file path from the configuration's per-user, per-book directory and a file name
 * chosen by T. Load and save fetch the system hardware ID and pass the storage base a callback
 * that decrypts or encrypts bytes using the user name and that ID.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    internal class UserBookSpecificDataStorage<T> : IUserBookSpecificDataStorage<T>
    {
        readonly IOfflineStorageConfiguration configuration;
        readonly IUserMachineSpecificCrypter userMachineSpecificCrypter;
        readonly ISystemInfoProvider systemInfoProvider;
        readonly IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase;

        public UserBookSpecificDataStorage(IOfflineStorageConfiguration configuration, ISystemInfoProvider systemInfoProvider, IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase, IUserMachineSpecificCrypter userMachineSpecificCrypter)
        {
            this.configuration = configuration;
            this.systemInfoProvider = systemInfoProvider;
            this.encryptedJsonFileDataStorageBase = encryptedJsonFileDataStorageBase;
            this.userMachineSpecificCrypter = userMachineSpecificCrypter;
        }

        public async Task<T> LoadAsync(string userName, Guid bookId)
        {
            var filePath = GetStorageFilePath(userName, bookId);
            var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);
            // The closure captures the user name and hardware ID, so the storage base only has to
            // supply the bytes. UTF-8 is passed as the encoding for the decrypted text.
            Func<byte[], Task<byte[]>> decrypter = b => userMachineSpecificCrypter.DecryptAsync(userName, systemHardwareId, b);
            var deserializedObject = await encryptedJsonFileDataStorageBase.LoadAsync(filePath, decrypter, Encoding.UTF8).ConfigureAwait(false);

            return deserializedObject;
        }

        public async Task RemoveAsync(string userName, Guid bookId)
        {
            var filePath = GetStorageFilePath(userName, bookId);
            // Removal works by path alone, so it needs neither the hardware ID nor the crypter.
            await encryptedJsonFileDataStorageBase.RemoveAsync(filePath).ConfigureAwait(false);
        }

        public async Task SaveAsync(string userName, Guid bookId, T data)
        {
            var systemHardwareId = await systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);
            var filePath = GetStorageFilePath(userName, bookId);
            // The encrypter receives the already-serialized JSON string and turns it into UTF-8
            // bytes before encrypting them, matching the UTF-8 encoding that LoadAsync passes.
            Func<string, Task<byte[]>> encrypter = s => userMachineSpecificCrypter.EncryptAsync(userName, systemHardwareId, Encoding.UTF8.GetBytes(s));

            await encryptedJsonFileDataStorageBase.SaveAsync(filePath, encrypter, data).ConfigureAwait(false);
        }

        string GetStorageFilePath(string userName, Guid bookId)
        {
            var storageDirectoryPath = configuration.GetStoragePathForUserBookContent(userName, bookId);
            // The file name depends only on T, so different data types for the same user and book
            // go to separate files in the same directory.
            var fileName = configuration.GetFileNameForType(typeof(T));
            return Path.Combine(storageDirectoryPath, fileName);
        }
    }
}
