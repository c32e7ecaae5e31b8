/*
 * Works like the hardware-bound crypter, but the key comes from GetUserDataKey over both the user
 * name and the hardware ID, so encrypted data is bound to that pairing. Each operation exists in
 * an async form and a synchronous form. Both derive the key the same way on every call and cache
 * nothing, so the same user name and hardware ID must be supplied again to decrypt.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
    public class UserMachineSpecificCrypter : IUserMachineSpecificCrypter
    {
        private readonly ISymmetricCrypter symmetricCrypter;
        private readonly IEncryptionKeyCalculator encryptionKeyCalculator;

        public UserMachineSpecificCrypter(ISymmetricCrypter symmetricCrypter, IEncryptionKeyCalculator encryptionKeyCalculator)
        {
            this.symmetricCrypter = symmetricCrypter;
            this.encryptionKeyCalculator = encryptionKeyCalculator;
        }

		public async Task<byte[]> EncryptAsync(string userName, string systemHardwareId, byte[] data)
		{
			return await this.symmetricCrypter.EncryptAsync(this.encryptionKeyCalculator.GetUserDataKey(userName, systemHardwareId), data);
		}

		public async Task<byte[]> DecryptAsync(string userName, string systemHardwareId, byte[] data)
		{
			return await this.symmetricCrypter.DecryptAsync(this.encryptionKeyCalculator.GetUserDataKey(userName, systemHardwareId), data);
		}

        /// <summary>
        /// This is the blocking counterpart of EncryptAsync, built with the same key derivation and
        /// running on the caller's thread.
        /// </summary>
        public byte[] Encrypt(string userName, string systemHardwareId, byte[] data)
        {
            return this.symmetricCrypter.Encrypt(this.encryptionKeyCalculator.GetUserDataKey(userName, systemHardwareId), data);
        }

        public byte[] Decrypt(string userName, string systemHardwareId, byte[] data)
        {
            return this.symmetricCrypter.Decrypt(this.encryptionKeyCalculator.GetUserDataKey(userName, systemHardwareId), data);
        }
    }
}
