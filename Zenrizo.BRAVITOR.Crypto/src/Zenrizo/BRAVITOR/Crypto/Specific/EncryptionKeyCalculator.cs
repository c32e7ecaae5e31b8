/*
 * Derives key bytes from caller-supplied strings plus a secret that is stored encrypted in the
 * string table and unlocked with the password given to the constructor. Both methods decrypt that
 * secret on every call, append their inputs, hash the whole string and return the hash text as
 * UTF-8 bytes. The two methods read different stored cipher texts, so their outputs differ even
 * for equal inputs.
 */
using System;
using System.Linq;
using System.Text;
using A;

namespace Zenrizo.BRAVITOR.Crypto.Specific
{
    public class EncryptionKeyCalculator
    {
        private readonly StringCipher blowfishStringDecrypter;
        private readonly string cryptoServiceProviderPassword;
        private readonly string keyEncryptionAlgo;
        private readonly SHA256HashValueCalculator sha256HashValueCalculator;
        private readonly string userEncryptionAlgo;

        public EncryptionKeyCalculator(string pwd)
        {
            blowfishStringDecrypter = new StringCipher();
            userEncryptionAlgo = StringResources.GetString(391);
            keyEncryptionAlgo = StringResources.GetString(521);
            sha256HashValueCalculator = new SHA256HashValueCalculator();
            this.cryptoServiceProviderPassword = pwd;
        }

        public byte[] GetUserDataKey(string userName, string environmentIdentifier)
        {
            // Null, empty and whitespace-only values all throw ArgumentException, not
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException(StringResources.GetString(199));
            }

            if (string.IsNullOrWhiteSpace(environmentIdentifier))
            {
                throw new ArgumentException(StringResources.GetString(250));
            }

            // Lowercasing with the current culture makes the user name case-insensitive here; the
            // environment identifier keeps its case.
            userName = userName.ToLower();

            var decryptedMetaUserDataKeyString = blowfishStringDecrypter.DecryptString(cryptoServiceProviderPassword, keyEncryptionAlgo);
            var userKey = sha256HashValueCalculator.GetHashForString(decryptedMetaUserDataKeyString + userName + environmentIdentifier);

            return Encoding.UTF8.GetBytes(userKey);
        }

        public byte[] GetKey(params string[] values)
        {
            if(values == null)
            {
                throw new ArgumentNullException(StringResources.GetString(327));
            }

            if(values.Any(x => x == null))
            {
                throw new ArgumentException(StringResources.GetString(340));
            }

            var decryptedMetaUserDataKeyString = blowfishStringDecrypter.DecryptString(cryptoServiceProviderPassword, userEncryptionAlgo);
            // Values are joined with no separator, so ("ab", "c") and ("a", "bc") give the same
            // key; an empty array yields a key from the secret alone.
            var disposableKeyString = decryptedMetaUserDataKeyString + string.Join(string.Empty, values as string[]);
            var encKey = Encoding.UTF8.GetBytes(sha256HashValueCalculator.GetHashForString(disposableKeyString));

            return encKey;
        }
    }
}
