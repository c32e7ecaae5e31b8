/*
 * Contract deriving byte-array keys from a user name and environment identifier, or from any
 * strings.
 */
namespace Zenrizo.BRAVITOR.Common.Core.Crypto
{
    public interface IEncryptionKeyCalculator
    {
        byte[] GetUserDataKey(string userName, string environmentIdentifier);

        byte[] GetKey(params string[] values);
    }
}
