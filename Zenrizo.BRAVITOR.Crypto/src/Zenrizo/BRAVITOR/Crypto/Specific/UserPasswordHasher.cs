/*
 * Produces a string hash of a user name, a password and a stored secret; the secret is decrypted
 * from the string table with the constructor's password on each call.
 */
using System;
using A;

namespace Zenrizo.BRAVITOR.Crypto.Specific
{
    public class UserPasswordHasher
    {
        private readonly StringCipher blowfishStringDecrypter;
        private readonly string cryptoServiceProviderPassword;
        private readonly string keyEncryptionAlgo;
        private readonly SHA256HashValueCalculator sha256HashValueCalculator;

        public UserPasswordHasher(string pwd)
        {
            this.cryptoServiceProviderPassword = pwd;
            blowfishStringDecrypter = new StringCipher();
            keyEncryptionAlgo = StringResources.GetString(718);
            sha256HashValueCalculator = new SHA256HashValueCalculator();
        }

        public string GetHashForUserPassword(string userName, string password)
        {
            // Only null is rejected; an empty name or password is hashed like any other value.
            if (userName == null)
            {
                throw new ArgumentNullException(StringResources.GetString(684));
            }

            if (password == null)
            {
                throw new ArgumentNullException(StringResources.GetString(701));
            }

            var decryptedString =
                blowfishStringDecrypter.DecryptString(cryptoServiceProviderPassword, keyEncryptionAlgo);
            // The user name is lowercased but the password is not, and the secret goes last,
            // unlike EncryptionKeyCalculator, which puts it first.
            var hashedKey = sha256HashValueCalculator.GetHashForString(userName.ToLower() + password + decryptedString);

            return hashedKey;
        }
    }
}
