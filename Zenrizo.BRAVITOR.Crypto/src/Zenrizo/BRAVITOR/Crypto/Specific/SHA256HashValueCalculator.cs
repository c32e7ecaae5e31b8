/*
 * Public wrapper that hashes text as UTF-8 through Sha256Hasher and returns its lowercase string;
 * null text throws ArgumentNullException.
 */
using System.Text;
using A;

namespace Zenrizo.BRAVITOR.Crypto.Specific
{
    public class SHA256HashValueCalculator
    {
        private readonly Sha256Hasher sha256Calculator;

        public SHA256HashValueCalculator()
        {
            sha256Calculator = new Sha256Hasher();
        }
        public string GetHashForString(string text)
        {
            return sha256Calculator.ComputeHash(text, Encoding.UTF8);
        }
    }
}
