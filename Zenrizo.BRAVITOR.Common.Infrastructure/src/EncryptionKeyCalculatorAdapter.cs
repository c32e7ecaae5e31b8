/*
 * Exposes EncryptionKeyCalculator through the IEncryptionKeyCalculator interface, passing each
 * call straight through unchanged.
 */
using Zenrizo.BRAVITOR.Common.Core.Crypto;
using Zenrizo.BRAVITOR.Crypto.Specific;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class EncryptionKeyCalculatorAdapter : IEncryptionKeyCalculator
    {
        private readonly EncryptionKeyCalculator encryptionKeyCalculator;

        public EncryptionKeyCalculatorAdapter(EncryptionKeyCalculator encryptionKeyCalculator)
        {
            this.encryptionKeyCalculator = encryptionKeyCalculator;
        }

        public byte[] GetUserDataKey(string userName, string environmentIdentifier)
        {
            return encryptionKeyCalculator.GetUserDataKey(userName, environmentIdentifier);
        }

        /// <summary>
        /// The params array is passed on as a single array, not spread out again, so the wrapped
        /// call receives the same values in the same order.
        /// </summary>
        public byte[] GetKey(params string[] values)
        {
            return encryptionKeyCalculator.GetKey(values);
        }
    }
}
