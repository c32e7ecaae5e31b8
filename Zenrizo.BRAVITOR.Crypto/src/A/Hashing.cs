using System;
using System.Security.Cryptography;
using System.Text;

namespace A
{
    /// <summary>
    /// Builds a SHA-256 digest from the texts given to it.
    /// </summary>
    internal sealed class DB
    {
        private readonly IncrementalHash hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);

        internal DB U(string text, Encoding encoding)
        {
            hash.AppendData(encoding.GetBytes(text));
            return this;
        }

        internal byte[] E()
        {
            return hash.GetHashAndReset();
        }
    }

    /// <summary>
    /// Writes bytes as hexadecimal text.
    /// </summary>
    internal static class V
    {
        internal static string E(byte[] data, bool upperCase)
        {
            var hex = Convert.ToHexString(data);
            return upperCase ? hex : hex.ToLowerInvariant();
        }
    }

    /// <summary>
    /// MD5 digests of texts and bytes.
    /// </summary>
    internal static class T
    {
        internal static string ao(string text, Encoding encoding)
        {
            return V.E(aq(encoding.GetBytes(text)), false);
        }

        internal static byte[] aq(byte[] data)
        {
            return MD5.HashData(data);
        }
    }
}
