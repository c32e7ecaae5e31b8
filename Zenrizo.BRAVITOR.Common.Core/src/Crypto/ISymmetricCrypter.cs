/*
 * Contract for encrypting and decrypting byte arrays with a key the caller supplies. Each
 * operation has an async and a synchronous form.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
    public interface ISymmetricCrypter
    {
        Task<byte[]> EncryptAsync(byte[] key, byte[] dataToEncrypt);

        Task<byte[]> DecryptAsync(byte[] key, byte[] dataToDecrypt);

        byte[] Encrypt(byte[] key, byte[] dataToEncrypt);

        byte[] Decrypt(byte[] key, byte[] dataToDecrypt);
    }
}
