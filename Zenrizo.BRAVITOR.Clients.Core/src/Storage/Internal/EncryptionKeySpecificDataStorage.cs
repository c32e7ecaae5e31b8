/*
 * Fixes the generic encrypted JSON storage to one file per type T and encrypts it with a symmetric
 * cipher, using a key passed in on every call. The JSON text becomes UTF-8 bytes before encryption
 * and is read back as UTF-8 after decryption. A file must therefore be loaded with the same key it
 * was saved with. Any decryption failure comes back as default(T) rather than an exception.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Common.Core.Crypto;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
	internal class EncryptionKeySpecificDataStorage<T> : IEncryptionKeySpecificDataStorage<T>
	{
		private readonly IOfflineStorageConfiguration configuration;
		private readonly IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase;
		private readonly ISymmetricCrypter symmetricCrypter;

		public EncryptionKeySpecificDataStorage(
			IOfflineStorageConfiguration configuration,
			ISymmetricCrypter symmetricCrypter,
			IEncryptedJsonFileDataStorageBase<T> encryptedJsonFileDataStorageBase)
		{
			this.configuration = configuration;
			this.symmetricCrypter = symmetricCrypter;
			this.encryptedJsonFileDataStorageBase = encryptedJsonFileDataStorageBase;
		}

		public async Task<T> LoadAsync(byte[] encryptionKey)
		{
			string storageFilePath = GetStorageFilePath();
			return await encryptedJsonFileDataStorageBase.LoadAsync(
				storageFilePath,
				decryptData: b => symmetricCrypter.DecryptAsync(encryptionKey, b),
				encoding: Encoding.UTF8).ConfigureAwait(false);
		}

		public async Task RemoveAsync()
		{
			string storageFilePath = GetStorageFilePath();
			await encryptedJsonFileDataStorageBase.RemoveAsync(storageFilePath).ConfigureAwait(false);
		}

		public async Task SaveAsync(byte[] encryptionKey, T data)
		{
			string storageFilePath = GetStorageFilePath();
			await encryptedJsonFileDataStorageBase.SaveAsync(
				storageFilePath,
				s => symmetricCrypter.EncryptAsync(encryptionKey, Encoding.UTF8.GetBytes(s)),
				data).ConfigureAwait(false);
		}

		private string GetStorageFilePath()
		{
			// The path is rebuilt from configuration on every call, so every instance for the same
			// T shares one file.
			return Path.Combine(configuration.LocalStorageBasePath, configuration.GetFileNameForType(typeof(T)));
		}
	}
}
