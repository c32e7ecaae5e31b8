/*
 * Contract for encrypting and decrypting byte arrays using both a user name and a system hardware
 * id as inputs. Each operation has an async and a synchronous form.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
    public interface IUserMachineSpecificCrypter
    {
        Task<byte[]> EncryptAsync(string userName, string systemHardwareId, byte[] data);

        Task<byte[]> DecryptAsync(string userName, string systemHardwareId, byte[] data);

        byte[] Encrypt(string userName, string systemHardwareId, byte[] data);

        byte[] Decrypt(string userName, string systemHardwareId, byte[] data);
    }
}
