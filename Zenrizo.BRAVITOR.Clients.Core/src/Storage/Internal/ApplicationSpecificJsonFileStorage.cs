/*
 * Stores one value of type T as an encrypted JSON file in the configured local storage folder,
 * with the file name chosen per type. Save and load both fetch the system hardware id and pass it
 * to the machine-specific crypter. On save, the serialized text's UTF-8 bytes are encrypted; on
 * load, the read bytes are decrypted. The base storage handles serialization and file I/O, and
 * removal needs only the path.
 */
namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    using System.IO;
    using System.Text;
    using System.Threading.Tasks;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Common.Core.Crypto;

    internal class ApplicationSpecificJsonFileStorage<T> : IApplicationSpecificDataStorage<T>
    {
        private readonly IOfflineStorageConfiguration configuration;

        private readonly IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase;

        private readonly IMachineSpecificCrypter machineSpecificCrypter;

        private readonly ISystemInfoProvider systemInfoProvider;

        public ApplicationSpecificJsonFileStorage(IOfflineStorageConfiguration configuration, ISystemInfoProvider systemInfoProvider, IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase, IMachineSpecificCrypter machineSpecificCrypter)
        {
            this.configuration = configuration;
            this.systemInfoProvider = systemInfoProvider;
            this.encryptedJsonFileDataStorageBase = encryptedJsonFileDataStorageBase;
            this.machineSpecificCrypter = machineSpecificCrypter;
        }

        public async Task<T> LoadAsync()
        {
            var storageFilePath = this.GetStorageFilePath();
            // The hardware id is fetched on every call rather than kept in a field, so decryption
            // uses whatever id the current machine reports.
            var systemHardwareId = await this.systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);

            return await this.encryptedJsonFileDataStorageBase.LoadAsync(
                storageFilePath,
                b => this.machineSpecificCrypter.DecryptAsync(systemHardwareId, b),
                Encoding.UTF8).ConfigureAwait(false);
        }

        public async Task RemoveAsync()
        {
            var storageFilePath = this.GetStorageFilePath();
            await this.encryptedJsonFileDataStorageBase.RemoveAsync(storageFilePath).ConfigureAwait(false);
        }

        public async Task SaveAsync(T data)
        {
            var storageFilePath = this.GetStorageFilePath();
            var systemHardwareId = await this.systemInfoProvider.GetSystemHardwareIdAsync().ConfigureAwait(false);

            await this.encryptedJsonFileDataStorageBase.SaveAsync(
                storageFilePath,
                s => this.machineSpecificCrypter.EncryptAsync(systemHardwareId, Encoding.UTF8.GetBytes(s)),
                data).ConfigureAwait(false);
        }

        /// <summary>
        /// A given T always yields the same path, so Load, Save and Remove all act on one file per
        /// type.
        /// </summary>
        private string GetStorageFilePath()
        {
            return Path.Combine(
                this.configuration.LocalStorageBasePath,
                this.configuration.GetFileNameForType(typeof(T)));
        }
    }
}
