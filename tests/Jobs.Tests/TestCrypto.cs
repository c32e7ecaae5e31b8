// Test double for the four services that the crypto (Zenrizo.BRAVITOR.Crypto) backs (it cannot run: its embedded resources are
// absent). Only tests bind it, on top of the program's own container; it hides nothing: data passes through
// unchanged and hashes are plain SHA-256/MD5.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Ninject;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.Crypto;

namespace Jobs.Tests
{
	public class TestCrypto : IUserPasswordHasher, ISymmetricCrypter, IEncryptionKeyCalculator, IMD5HashValueCalculator
	{
		public static void BindInto(IKernel kernel)
		{
			var crypto = new TestCrypto();
			kernel.Bind<IUserPasswordHasher>().ToConstant(crypto);
			kernel.Bind<ISymmetricCrypter>().ToConstant(crypto);
			kernel.Bind<IEncryptionKeyCalculator>().ToConstant(crypto);
			kernel.Bind<IMD5HashValueCalculator>().ToConstant(crypto);
		}

		public string GetHashForUserPassword(string userName, string password) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(userName + ":" + password)));

		public Task<byte[]> EncryptAsync(byte[] key, byte[] data) => Task.FromResult(Encrypt(key, data));

		public Task<byte[]> DecryptAsync(byte[] key, byte[] data) => Task.FromResult(Decrypt(key, data));

		public byte[] Encrypt(byte[] key, byte[] data) => data.ToArray();

		public byte[] Decrypt(byte[] key, byte[] data) => data.ToArray();

		public byte[] GetUserDataKey(string userName, string environmentIdentifier) => GetKey(userName, environmentIdentifier);

		public byte[] GetKey(params string[] values) => SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("|", values)));

		public string GetHashForString(string value) => Convert.ToHexString(GetHash(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();

		public byte[] GetHash(byte[] input) => MD5.HashData(input);
	}
}
