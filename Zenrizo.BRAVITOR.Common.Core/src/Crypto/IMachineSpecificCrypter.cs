/*
 * Async contract for encrypting and decrypting byte arrays, with a system hardware id as extra
 * input.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
    public interface IMachineSpecificCrypter
    {
        Task<byte[]> EncryptAsync(string systemHardwareId, byte[] data);

        Task<byte[]> DecryptAsync(string systemHardwareId, byte[] data);
    }
}
