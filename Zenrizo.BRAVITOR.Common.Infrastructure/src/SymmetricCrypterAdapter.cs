/*
 * Lets callers use Blowfish through the ISymmetricCrypter interface: each of the four methods
 * hands the key and data unchanged to the injected BlowfishCrypter and returns its result, so key
 * rules and errors are all BlowfishCrypter's.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Crypto.Implementation;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    /// <summary>
    /// Passes calls straight through to BlowfishCrypter with no checks or changes.
    /// </summary>
    public class SymmetricCrypterAdapter : ISymmetricCrypter
    {
        private readonly BlowfishCrypter blowfishCrypter;

        public SymmetricCrypterAdapter(BlowfishCrypter blowfishCrypter)
        {
            this.blowfishCrypter = blowfishCrypter;
        }

        /// <summary>
        /// Returns BlowfishCrypter's task itself without awaiting it, so exceptions reach the
        /// caller exactly as that task carries them.
        /// </summary>
        public Task<byte[]> EncryptAsync(byte[] key, byte[] dataToEncrypt)
        {
            return blowfishCrypter.EncryptAsync(key, dataToEncrypt);
        }

        public Task<byte[]> DecryptAsync(byte[] key, byte[] dataToDecrypt)
        {
            return blowfishCrypter.DecryptAsync(key, dataToDecrypt);
        }

        public byte[] Encrypt(byte[] key, byte[] dataToEncrypt)
        {
            return blowfishCrypter.Encrypt(key, dataToEncrypt);
        }

        public byte[] Decrypt(byte[] key, byte[] dataToDecrypt)
        {
            return blowfishCrypter.Decrypt(key, dataToDecrypt);
        }
    }
}
