/*
 * Public wrapper that encodes text as UTF-8, or passes raw bytes, to Md5Hasher, which rejects null
 * input; string results come back lowercase.
 */
using System.Text;
using A;

namespace Zenrizo.BRAVITOR.Crypto.Specific
{
    public class MD5HashValueCalculator
    {
        private readonly Md5Hasher md5Calculator;

        public MD5HashValueCalculator()
        {
            md5Calculator = new Md5Hasher();
        }

        public string GetHashForString(string text)
        {
            return md5Calculator.ComputeHash(text, Encoding.UTF8);
        }

        public byte[] GetHash(byte[] data)
        {
            return md5Calculator.ComputeHashBytes(data);
        }
    }
}
