/*
 * Stores one object of type T as an encrypted JSON file. Saving serializes the object to JSON,
 * hands the string to an encryptor supplied by the caller, and writes the resulting bytes. Loading
 * reads the bytes, runs a decryptor supplied by the caller, decodes the text with the given
 * encoding and deserializes it. The class holds only its injected services, so each call supplies
 * its own cipher.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
	internal class EncryptedJsonFileDataStorageBase<T> : IEncryptedJsonFileDataStorageBase<T>
	{
		private readonly IJsonConverter jsonConverter;
		private readonly ILogger logger;
		private readonly IFileDataStorage fileStorage;

		public EncryptedJsonFileDataStorageBase(
			IJsonConverter jsonConverter,
			ILogger logger,
			IFileDataStorage fileStorage)
		{
			this.jsonConverter = jsonConverter;
			this.logger = logger;
			this.fileStorage = fileStorage;
		}

		public async Task<T> LoadAsync(
			string storageFilePath,
			Func<byte[], Task<byte[]>> decryptData,
			Encoding encoding)
		{
			try
			{
				// Read encrypted data from file
				byte[] encryptedData = await fileStorage.LoadAsync(storageFilePath).ConfigureAwait(false);
				// A null read skips decryption entirely and falls through to default(T).
				if (encryptedData != null)
				{
					// Decrypt and deserialize object
					byte[] decryptedData = await decryptData(encryptedData).ConfigureAwait(false);
					return await jsonConverter.DeserializeAsync<T>(encoding.GetString(decryptedData, 0, decryptedData.Length)).ConfigureAwait(false);
				}
			}
			catch (Exception ex)
			{
				// Any failure in reading, decrypting, decoding or deserializing is logged and
				// swallowed, so callers get default(T) instead of an exception.
				logger.Error("Error occured while reading or deserializing a file: " + storageFilePath, ex);
			}
			// For reference types this is null, so callers cannot tell a missing file from a
			// failed load.
			return default(T);
		}

		public async Task RemoveAsync(string storageFilePath)
		{
			await fileStorage.RemoveAsync(storageFilePath);
		}

		/// <summary>
		/// Unlike LoadAsync, this has no catch, so serialization, encryption or write errors reach
		/// the caller.
		/// </summary>
		public async Task SaveAsync(string storageFilePath, Func<string, Task<byte[]>> encryptJsonData, T data)
		{
			// Serialize and encrpyt data
			string json = await jsonConverter.SerializeAsync(data).ConfigureAwait(false);
			byte[] encryptedData = await encryptJsonData(json).ConfigureAwait(false);

			// Write data to file
			await fileStorage.SaveAsync(storageFilePath, encryptedData);
		}
	}
}
