/*
 * Encrypts and decrypts bytes with a key tied to a hardware ID. Each call asks the key calculator
 * for a key built from systemHardwareId and passes that key, with the data, to the symmetric
 * crypter. No key is cached. Decryption needs the same hardware ID that was used to encrypt.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
	public class MachineSpecificCrypter : IMachineSpecificCrypter
	{
		private readonly ISymmetricCrypter symmetricCrypter;
		private readonly IEncryptionKeyCalculator encryptionKeyCalculator;

		public MachineSpecificCrypter(ISymmetricCrypter symmetricCrypter, IEncryptionKeyCalculator encryptionKeyCalculator)
		{
			this.symmetricCrypter = symmetricCrypter;
			this.encryptionKeyCalculator = encryptionKeyCalculator;
		}

		public async Task<byte[]> EncryptAsync(string systemHardwareId, byte[] data)
		{
			byte[] key = this.encryptionKeyCalculator.GetKey(systemHardwareId);
			return await this.symmetricCrypter.EncryptAsync(key, data);
		}

		public async Task<byte[]> DecryptAsync(string systemHardwareId, byte[] data)
		{
			byte[] key = this.encryptionKeyCalculator.GetKey(systemHardwareId);
			return await this.symmetricCrypter.DecryptAsync(key, data);
		}
	}
}
