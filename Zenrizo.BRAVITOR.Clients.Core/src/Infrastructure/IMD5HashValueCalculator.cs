namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    /// <summary>
    /// Returns MD5 digests, either as a string for text input or as raw bytes for byte input.
    /// </summary>
    public interface IMD5HashValueCalculator
    {
        /// <summary>
        /// Gets the hash for string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string GetHashForString(string value);

        /// <summary>
        /// Gets the MD5 calculated hash for the specified byte array.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        byte[] GetHash(byte[] input);
    }
}
