/*
 * Public byte-level cipher. Encrypt pads the data, writes a control byte recording the padding
 * length, and runs one BlowfishEngine pass over the whole buffer; Decrypt runs the opposite pass
 * and strips the padding using that control byte. A new engine is built from the key on every
 * call, and the async methods run the same work on the thread pool.
 */
using System;
using System.Threading.Tasks;
using A;

namespace Zenrizo.BRAVITOR.Crypto.Implementation
{
    public class BlowfishCrypter
    {
        public BlowfishCrypter()
        {
        }

        public byte[] Encrypt(byte[] key, byte[] dataToEncrypt)
        {
            CheckData(key, dataToEncrypt);

            var dataToEncryptLength = dataToEncrypt.Length;
            // A length that is already a multiple of the divisor still gets a full ReadInt32(0)
            // bytes of padding, because the remainder is zero.
            var paddingLength = EmbeddedDataReader.ReadInt32(0) - (dataToEncryptLength%EmbeddedDataReader.ReadInt32(4));

            // create space for the padding; the "control byte" holds the number of bytes of padding that were added
            var dataPaddedAndWithControlByte = new byte[dataToEncryptLength + paddingLength];
            // The padding length is masked into one byte, which Decrypt reads back from the
            // position given by the table.
            dataPaddedAndWithControlByte[EmbeddedDataReader.ReadInt32(8)] = (byte) (paddingLength & EmbeddedDataReader.ReadInt32(12));

            var rand = new Random();
            for (var i = EmbeddedDataReader.ReadInt32(16); i < paddingLength; i += EmbeddedDataReader.ReadInt32(28))
            {
                // The filler comes from System.Random, so the same input can produce different
                // bytes on each call.
                dataPaddedAndWithControlByte[i] = (byte) rand.Next(EmbeddedDataReader.ReadInt32(20), EmbeddedDataReader.ReadInt32(24));
            }

            // add the data to encrypt *after* the padding and the control byte
            dataToEncrypt.CopyTo(dataPaddedAndWithControlByte, paddingLength);

            // encrypt it
            var blowfish = new BlowfishEngine(key);
            // Encrypt uses the engine's DecryptBlocks pass and Decrypt uses its EncryptBlocks
            // pass; the two must stay paired this way for data to round-trip.
            blowfish.DecryptBlocks(dataPaddedAndWithControlByte,
                dataPaddedAndWithControlByte.Length);

            return dataPaddedAndWithControlByte;
        }

        public byte[] Decrypt(byte[] key, byte[] dataToDecrypt)           
        {
            CheckData(key, dataToDecrypt);
           
            var blowfish = new BlowfishEngine(key);
            // Overwrites the caller's array in place, so callers that still need the cipher text
            // must pass a copy.
            blowfish.EncryptBlocks(dataToDecrypt
                , dataToDecrypt.Length);

            var paddingLength = dataToDecrypt[EmbeddedDataReader.ReadInt32(32)];
            // A control byte larger than the array length makes this size negative, which throws
            // OverflowException.
            var resultData = new byte[dataToDecrypt.Length - paddingLength];

            Array.Copy(dataToDecrypt, paddingLength, resultData, EmbeddedDataReader.ReadInt32(36), resultData.Length);

            return resultData;
        }

        public Task<byte[]> EncryptAsync(byte[] key, byte[] dataToEncrypt)
        {
            return Task.Run(() => Encrypt(key, dataToEncrypt));
        }

        public Task<byte[]> DecryptAsync(byte[] key, byte[] dataToDecrypt)
        {
            return Task.Run(() => Decrypt(key, dataToDecrypt));
        }

        /// <summary>
        /// Only null is rejected; empty arrays pass this check.
        /// </summary>
        private void CheckData(byte[] key, byte[] dataToDecrypt)
        {
            if (key == null)
            {
                throw new ArgumentNullException(StringResources.GetString(1));
            }

            if (dataToDecrypt == null)
            {
                throw new ArgumentNullException(StringResources.GetString(8));
            }
        }
    }
}
