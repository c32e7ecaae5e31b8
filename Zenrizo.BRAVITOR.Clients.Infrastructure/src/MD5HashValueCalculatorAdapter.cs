/*
 * Exposes an injected MD5HashValueCalculator through the client IMD5HashValueCalculator interface,
 * forwarding the string and byte-array hashing calls and returning their results unchanged.
 */
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Crypto.Specific;

namespace Zenrizo.BRAVITOR.Clients.Infrastructure
{
    public class MD5HashValueCalculatorAdapter : IMD5HashValueCalculator
    {
        private readonly MD5HashValueCalculator md5HashValueCalculator;

        public MD5HashValueCalculatorAdapter(MD5HashValueCalculator md5HashValueCalculator)
        {
            this.md5HashValueCalculator = md5HashValueCalculator;
        }

        /// <summary>
        /// The result's format is whatever the wrapped calculator returns; nothing is added or
        /// converted here.
        /// </summary>
        public string GetHashForString(string value)
        {
            return md5HashValueCalculator.GetHashForString(value);
        }

        public byte[] GetHash(byte[] input)
        {
            return md5HashValueCalculator.GetHash(input);
        }
    }
}
