/*
 * Holds the internal helpers behind the public crypto classes: two byte tables read from manifest
 * resources (one of numbers, one of strings), hashing wrappers, a string cipher and a block
 * engine. ResourceStreamReader turns a resource stream into a byte array. The static constructors
 * of EmbeddedDataReader and StringResources each run it once, before the first use of their
 * members. Nearly every constant, loop bound, shift, mask and error message below is fetched from
 * these tables by byte offset, so the tables and those offsets must stay in step. StringCipher
 * hashes a secret into a key and passes it, with Base64 or UTF-8 text, to BlowfishCrypter, which
 * in turn drives BlowfishEngine.
 */
using System;

namespace A
{
    /// <summary>
    /// Random-access reader over the bytes of one resource. Each read decodes a value at a byte
    /// offset with BitConverter, which uses the machine's byte order and throws if too few bytes
    /// remain after the offset.
    /// </summary>
    internal sealed class EmbeddedDataReader
    {
        /// <summary>
        /// Filled once by the static constructor and shared by every read; callers hard-code
        /// offsets into it, so its layout cannot shift without updating them all.
        /// </summary>
        internal static byte[] resourceBytes;
        /// <summary>
        /// Runs once, before the first read. GetManifestResourceStream returns null when no
        /// resource has the decoded name; ReadResource then fails, and every later access to this
        /// type throws TypeInitializationException.
        /// </summary>
        static EmbeddedDataReader()
        {
            if (resourceBytes == null)
            {
                // The resource name is kept as Base64 of its UTF-8 bytes and is turned back into
                // text before the lookup.
                string resourceName = "QXJ2YXRvLkRUQlMuQ3J5cHRvJQ==";
                byte[] resourceNameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(resourceNameBytes, 0, resourceNameBytes.Length);
                // Looks in the assembly that defines this type, not in the caller's assembly.
                var assembly = System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(EmbeddedDataReader)).Assembly;
                var stream = assembly.GetManifestResourceStream(resourceName);
                resourceBytes = ResourceStreamReader.ReadResource(0, stream);
            }
        }

        internal static int ReadInt32(int offset)
        {
            return System.BitConverter.ToInt32(resourceBytes, offset);
        }

        internal static long ReadInt64(int offset)
        {
            return System.BitConverter.ToInt64(resourceBytes, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return System.BitConverter.ToSingle(resourceBytes, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return System.BitConverter.ToDouble(resourceBytes, offset);
        }

        /// <summary>
        /// Copies a length-prefixed run of raw bytes into the start of destination. The prefix
        /// takes 1, 2 or 4 bytes, chosen by the top bits of its first byte. For example, 0x05 gives
        /// length 5 after one byte; 0x81 0x02 gives (0x01 &lt;&lt; 8) | 0x02 = 258 after two; 0xC0
        /// 0x00 0x01 0x00 gives 256 after four.
        /// </summary>
        internal static void CopyCompressedBlock(System.Array destination, int offset)
        {
            int length = 0;
            if ((resourceBytes[offset] & 128) == 0)
            {
                length = resourceBytes[offset];
                offset++;
            }
            else if ((resourceBytes[offset] & 64) == 0)
            {
                length = (resourceBytes[offset] & ~128) << 8;
                length |= resourceBytes[offset + 1];
                offset += 2;
            }
            else
            {
                length = (resourceBytes[offset] & ~192) << 24;
                length |= resourceBytes[offset + 1] << 16;
                length |= resourceBytes[offset + 2] << 8;
                length |= resourceBytes[offset + 3];
                offset += 4;
            }

            // A zero length returns early and leaves destination holding its default zeros.
            if (length < 1)
            {
                return;
            }

            // Buffer.BlockCopy counts bytes, not elements, so destination must be a
            // primitive-typed array of at least length bytes; for example, a uint[] of n elements
            // holds 4n bytes.
            System.Buffer.BlockCopy(resourceBytes, offset, destination, 0, length);
        }
    }

    internal sealed class Sha256Hasher
    {
        public Sha256Hasher()
        {
        }

        /// <summary>
        /// Null text throws ArgumentNullException, while empty text goes through. The bytes from
        /// the DB chain are handed to V.E together with a flag from the number table (nonzero means
        /// true), and the result is lowercased using the current culture.
        /// </summary>
        public string ComputeHash(string text, System.Text.Encoding encoding)
        {
            if (text == null)
            {
                throw new ArgumentNullException(StringResources.GetString(675));
            }

            byte[] hash = new DB().U(text, encoding).E();
            return (V.E(hash, EmbeddedDataReader.ReadInt32(44) != 0)).ToLower();
        }
    }

    internal sealed class Md5Hasher
    {
        public Md5Hasher()
        {
        }

        /// <summary>
        /// Both methods reject null input before delegating to T; only the string form lowercases
        /// the result.
        /// </summary>
        public string ComputeHash(string text, System.Text.Encoding encoding)
        {
            if (text == null)
            {
                throw new ArgumentNullException(StringResources.GetString(675));
            }
            return T.ao(text, encoding).ToLower();
        }

        public byte[] ComputeHashBytes(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(StringResources.GetString(8));
            }
            return T.aq(data);
        }
    }

    internal sealed class ResourceStreamReader
    {
        public ResourceStreamReader()
        {
        }

        /// <summary>
        /// Strips a three-byte header from the stream and returns the rest. Only the first header
        /// byte is used: it is bit-inverted, and if bit 0x20 of the result is set, every payload
        /// byte is inverted as well. For example, a first byte of 0xDF inverts to 0x20, so the
        /// payload is flipped.
        /// </summary>
        internal static byte[] ReadResource(sbyte mode, System.IO.Stream stream)
        {
            byte header = (byte)stream.ReadByte();
            header = (byte)~header;
            for (int i = 1; i < 3; i++)
            {
                stream.ReadByte();
            }

            // Sizes the buffer from what remains after the header, which needs a stream that
            // reports Length and Position.
            byte[] buffer = new byte[stream.Length - stream.Position];
            stream.Read(buffer, 0, buffer.Length);
            if ((header & 32) != 0)
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = (byte)~buffer[i];
                }
            }

            return buffer;
        }
    }

    /// <summary>
    /// Second table, holding length-prefixed UTF-16 strings used as exception messages and as
    /// stored cipher texts; callers address each string by the byte offset of its prefix.
    /// </summary>
    internal sealed class StringResources
    {
        internal static byte[] stringData;
        /// <summary>
        /// Loaded once, in the same way as EmbeddedDataReader, but from a different resource name.
        /// </summary>
        static StringResources()
        {
            if (stringData == null)
            {
                string resourceName = "QXJ2YXRvLkRUQlMuQ3J5cHRvJA==";
                byte[] resourceNameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(resourceNameBytes, 0, resourceNameBytes.Length);
                var assembly = System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(StringResources)).Assembly;
                var stream = assembly.GetManifestResourceStream(resourceName);
                stringData = ResourceStreamReader.ReadResource(0, stream);
            }
        }

        /// <summary>
        /// Uses the same 1-, 2- or 4-byte prefix scheme as CopyCompressedBlock. The length counts
        /// bytes, so a prefix of 0x0A yields a five-character string decoded from ten UTF-16 bytes.
        /// </summary>
        internal static string GetString(int offset)
        {
            int length = 0;
            if ((stringData[offset] & 128) == 0)
            {
                length = stringData[offset];
                offset++;
            }
            else
            {
                if ((stringData[offset] & 64) == 0)
                {
                    length = (stringData[offset] & ~128) << 8;
                    length |= stringData[offset + 1];
                    offset += 2;
                }
                else
                {
                    length = (stringData[offset] & ~192) << 24;
                    length |= stringData[offset + 1] << 16;
                    length |= stringData[offset + 2] << 8;
                    length |= stringData[offset + 3];
                    offset += 4;
                }
            }

            // A zero-length entry decodes to an empty string rather than reading past the prefix.
            if (length < 1)
            {
                return string.Empty;
            }

            string result = System.Text.Encoding.Unicode.GetString(stringData, offset, length);
            return result;
        }
    }
}

namespace A
{
    /// <summary>
    /// Text-level wrapper: a secret is hashed into a key string whose UTF-8 bytes key
    /// BlowfishCrypter, and cipher text travels as Base64. EncryptString and DecryptString
    /// round-trip only when both are given the same secret.
    /// </summary>
    internal sealed class StringCipher
    {
        private readonly Zenrizo.BRAVITOR.Crypto.Implementation.BlowfishCrypter blowfishCrypter;
        private readonly Zenrizo.BRAVITOR.Crypto.Specific.SHA256HashValueCalculator sha256HashValueCalculator;

        public StringCipher()
        {
            blowfishCrypter = new Zenrizo.BRAVITOR.Crypto.Implementation.BlowfishCrypter();
            sha256HashValueCalculator = new Zenrizo.BRAVITOR.Crypto.Specific.SHA256HashValueCalculator();
        }

        /// <summary>
        /// Both null checks come before both empty checks. Null throws ArgumentNullException and
        /// empty throws InvalidOperationException, so a null cipher text is reported ahead of an
        /// empty secret.
        /// </summary>
        public string DecryptString(string secretKey, string cipherText)
        {
            if (secretKey == null)
            {
                throw new ArgumentNullException(StringResources.GetString(17));
            }

            if (cipherText == null)
            {
                throw new ArgumentNullException(StringResources.GetString(24));
            }

            if (secretKey == (string.Empty))
            {
                throw new InvalidOperationException(StringResources.GetString(51));
            }

            if (cipherText == (string.Empty))
            {
                throw new InvalidOperationException(StringResources.GetString(90));
            }

            // The key is the UTF-8 form of the hasher's lowercase text output, not raw digest
            // bytes, so the key length follows the length of that text.
            byte[] hashedKey = System.Text.Encoding.UTF8.GetBytes(sha256HashValueCalculator.GetHashForString(secretKey));
            // Malformed Base64 throws FormatException here, before any decryption runs.
            byte[] dataToDecrypt = System.Convert.FromBase64String(cipherText);
            // BlowfishCrypter.Decrypt works in place on this freshly decoded array and returns
            // only the bytes after the padding.
            byte[] decryptedData = blowfishCrypter.Decrypt(hashedKey, dataToDecrypt);
            // Decoding starts at an offset read from the number table.
            return (System.Text.Encoding.UTF8.GetString(decryptedData, EmbeddedDataReader.ReadInt32(40), decryptedData.Length));
        }

        /// <summary>
        /// Same argument checks as DecryptString, with its own message for a null or empty plain
        /// text; the output is Base64 of the padded, transformed bytes.
        /// </summary>
        public string EncryptString(string secretKey, string plainText)
        {
            if (secretKey == null)
            {
                throw new ArgumentNullException(StringResources.GetString(17));
            }

            if (plainText == null)
            {
                throw new ArgumentNullException(StringResources.GetString(149));
            }

            if (secretKey == (string.Empty))
            {
                throw new InvalidOperationException(StringResources.GetString(51));
            }

            if (plainText == (string.Empty))
            {
                throw new InvalidOperationException(StringResources.GetString(158));
            }

            byte[] hashedKey = System.Text.Encoding.UTF8.GetBytes(sha256HashValueCalculator.GetHashForString(secretKey));
            byte[] dataToEncrypt = System.Text.Encoding.UTF8.GetBytes(plainText);
            byte[] encryptedData = blowfishCrypter.Encrypt(hashedKey, dataToEncrypt);
            return (System.Convert.ToBase64String(encryptedData));
        }
    }

    /// <summary>
    /// Keyed block transform built on a P-array and S-boxes. Each instance copies the shared
    /// initial tables and mixes its key into the copies, so instances made with different keys do
    /// not disturb each other.
    /// </summary>
    internal sealed class BlowfishEngine
    {
        private const int RoundCount = 16;
        /// <summary>
        /// Shared starting tables, filled by the static constructor; the code below only reads
        /// them, by cloning.
        /// </summary>
        private static readonly uint[] initialPArray;
        private static readonly uint[,] initialSBoxes;
        private readonly uint[] pArray;
        private readonly uint[,] sBoxes;
        public BlowfishEngine(byte[] key)
        {
            // Clone on an array of uint copies the values, so the key schedule below can overwrite
            // pArray and sBoxes without touching the shared tables.
            pArray = initialPArray.Clone() as uint[];
            sBoxes = initialSBoxes.Clone() as uint[,];
            // Key bytes are consumed cyclically from keyIndex, so a short key is reused until
            // every P entry has been mixed.
            short keyIndex = (short)EmbeddedDataReader.ReadInt32(364);
            short index = (short)EmbeddedDataReader.ReadInt32(368);
            for (; index < EmbeddedDataReader.ReadInt32(404); index = (short)(index + EmbeddedDataReader.ReadInt32(400)))
            {
                uint keyWord = (uint)EmbeddedDataReader.ReadInt32(372);
                for (short byteIndex = (short)EmbeddedDataReader.ReadInt32(376); byteIndex < EmbeddedDataReader.ReadInt32(396); byteIndex = (short)(byteIndex + EmbeddedDataReader.ReadInt32(392)))
                {
                    // Shifts the earlier bytes up and appends the next key byte; an empty key
                    // fails on this index before the wrap check can run.
                    keyWord = (keyWord << EmbeddedDataReader.ReadInt32(380)) | key[keyIndex];
                    keyIndex = (short)(keyIndex + EmbeddedDataReader.ReadInt32(384));
                    // Wraps back to the starting offset once the whole key has been used.
                    if (keyIndex >= key.Length)
                    {
                        keyIndex = (short)EmbeddedDataReader.ReadInt32(388);
                    }
                }

                pArray[index] = pArray[index] ^ keyWord;
            }

            // The chained state starts from table values, and each DecryptBlock call feeds on the
            // previous output, so entries must be filled in exactly this order.
            uint left = (uint)EmbeddedDataReader.ReadInt32(408);
            uint right = (uint)EmbeddedDataReader.ReadInt32(412);
            index = (short)EmbeddedDataReader.ReadInt32(416);
            // Replaces P entries in pairs with successive block outputs. This pass must run before
            // the S-box pass, because DecryptBlock reads the updated pArray.
            for (; index < EmbeddedDataReader.ReadInt32(428); index = (short)(index + EmbeddedDataReader.ReadInt32(424)))
            {
                DecryptBlock(ref left, ref right);
                pArray[index] = left;
                pArray[index + EmbeddedDataReader.ReadInt32(420)] = right;
            }

            index = (short)EmbeddedDataReader.ReadInt32(432);
            // Fills each S-box row in pairs in the same way, carrying the state over from the
            // P-array pass; each write changes the later RoundFunction results.
            for (; index < EmbeddedDataReader.ReadInt32(456); index = (short)(index + EmbeddedDataReader.ReadInt32(452)))
            {
                short entry = (short)EmbeddedDataReader.ReadInt32(436);
                for (; entry < EmbeddedDataReader.ReadInt32(448); entry = (short)(entry + EmbeddedDataReader.ReadInt32(444)))
                {
                    DecryptBlock(ref left, ref right);
                    sBoxes[index, entry] = left;
                    sBoxes[index, entry + EmbeddedDataReader.ReadInt32(440)] = right;
                }
            }
        }

        /// <summary>
        /// Sizes the initial arrays from the number table and fills them from length-prefixed
        /// blocks. The two-dimensional array fills row by row, because Buffer.BlockCopy treats it
        /// as one contiguous run.
        /// </summary>
        static BlowfishEngine()
        {
            uint[] pValues = new uint[EmbeddedDataReader.ReadInt32(460)];
            EmbeddedDataReader.CopyCompressedBlock(pValues, 464);
            initialPArray = pValues;
            uint[,] sValues = new uint[EmbeddedDataReader.ReadInt32(537), EmbeddedDataReader.ReadInt32(541)];
            EmbeddedDataReader.CopyCompressedBlock(sValues, 545);
            initialSBoxes = sValues;
        }

        /// <summary>
        /// Transforms the first length bytes of data in place, one block at a time. Length must be
        /// a multiple of the block size from the table; otherwise it throws before touching data.
        /// </summary>
        public void EncryptBlocks(byte[] data, int length)
        {
            if ((length % EmbeddedDataReader.ReadInt32(48)) != 0)
            {
                throw new Exception(StringResources.GetString(831));
            }

            for (int i = EmbeddedDataReader.ReadInt32(52); i < length; i += EmbeddedDataReader.ReadInt32(160))
            {
                // Packs the block's bytes into two 32-bit halves using positions and shifts from
                // the table; the write-back below reverses the same packing.
                uint left = (uint)data[i] << EmbeddedDataReader.ReadInt32(56) | (uint)data[i + EmbeddedDataReader.ReadInt32(60)] << EmbeddedDataReader.ReadInt32(64) | (uint)data[i + EmbeddedDataReader.ReadInt32(68)] << EmbeddedDataReader.ReadInt32(72) | data[i + EmbeddedDataReader.ReadInt32(76)];
                uint right = (uint)data[i + EmbeddedDataReader.ReadInt32(80)] << EmbeddedDataReader.ReadInt32(84) | (uint)data[i + EmbeddedDataReader.ReadInt32(88)] << EmbeddedDataReader.ReadInt32(92) | (uint)data[i + EmbeddedDataReader.ReadInt32(96)] << EmbeddedDataReader.ReadInt32(100) | data[i + EmbeddedDataReader.ReadInt32(104)];
                EncryptBlock(ref left, ref right);
                data[i] = (byte)(left >> EmbeddedDataReader.ReadInt32(108));
                data[i + EmbeddedDataReader.ReadInt32(112)] = (byte)(left >> EmbeddedDataReader.ReadInt32(116));
                data[i + EmbeddedDataReader.ReadInt32(120)] = (byte)(left >> EmbeddedDataReader.ReadInt32(124));
                data[i + EmbeddedDataReader.ReadInt32(128)] = (byte)left;
                data[i + EmbeddedDataReader.ReadInt32(132)] = (byte)(right >> EmbeddedDataReader.ReadInt32(136));
                data[i + EmbeddedDataReader.ReadInt32(140)] = (byte)(right >> EmbeddedDataReader.ReadInt32(144));
                data[i + EmbeddedDataReader.ReadInt32(148)] = (byte)(right >> EmbeddedDataReader.ReadInt32(152));
                data[i + EmbeddedDataReader.ReadInt32(156)] = (byte)right;
            }
        }

        /// <summary>
        /// Mirror of EncryptBlocks that runs DecryptBlock on each block; the two differ only in the
        /// block function they call and in their table offsets.
        /// </summary>
        public void DecryptBlocks(byte[] data, int length)
        {
            if ((length % EmbeddedDataReader.ReadInt32(164)) != 0)
            {
                throw new Exception(StringResources.GetString(831));
            }

            for (int i = EmbeddedDataReader.ReadInt32(168); i < length; i += EmbeddedDataReader.ReadInt32(276))
            {
                uint left = (uint)data[i] << EmbeddedDataReader.ReadInt32(172) | (uint)data[i + EmbeddedDataReader.ReadInt32(176)] << EmbeddedDataReader.ReadInt32(180) | (uint)data[i + EmbeddedDataReader.ReadInt32(184)] << EmbeddedDataReader.ReadInt32(188) | data[i + EmbeddedDataReader.ReadInt32(192)];
                uint right = (uint)data[i + EmbeddedDataReader.ReadInt32(196)] << EmbeddedDataReader.ReadInt32(200) | (uint)data[i + EmbeddedDataReader.ReadInt32(204)] << EmbeddedDataReader.ReadInt32(208) | (uint)data[i + EmbeddedDataReader.ReadInt32(212)] << EmbeddedDataReader.ReadInt32(216) | data[i + EmbeddedDataReader.ReadInt32(220)];
                DecryptBlock(ref left, ref right);
                data[i] = (byte)(left >> EmbeddedDataReader.ReadInt32(224));
                data[i + EmbeddedDataReader.ReadInt32(228)] = (byte)(left >> EmbeddedDataReader.ReadInt32(232));
                data[i + EmbeddedDataReader.ReadInt32(236)] = (byte)(left >> EmbeddedDataReader.ReadInt32(240));
                data[i + EmbeddedDataReader.ReadInt32(244)] = (byte)left;
                data[i + EmbeddedDataReader.ReadInt32(248)] = (byte)(right >> EmbeddedDataReader.ReadInt32(252));
                data[i + EmbeddedDataReader.ReadInt32(256)] = (byte)(right >> EmbeddedDataReader.ReadInt32(260));
                data[i + EmbeddedDataReader.ReadInt32(264)] = (byte)(right >> EmbeddedDataReader.ReadInt32(268));
                data[i + EmbeddedDataReader.ReadInt32(272)] = (byte)right;
            }
        }

        /// <summary>
        /// Each round, walking the counter down through pArray, XORs the left half with a P entry,
        /// mixes RoundFunction of it into the right half, and swaps the halves. After the loop, the
        /// last swap is undone and two further P entries are XORed in.
        /// </summary>
        private void EncryptBlock(ref uint left, ref uint right)
        {
            uint swap;
            uint blockLeft = left;
            uint blockRight = right;
            short round = (short)EmbeddedDataReader.ReadInt32(280);
            for (; round > EmbeddedDataReader.ReadInt32(288); round = (short)(round - EmbeddedDataReader.ReadInt32(284)))
            {
                blockLeft ^= pArray[round];
                blockRight = RoundFunction(blockLeft) ^ blockRight;
                swap = blockLeft;
                blockLeft = blockRight;
                blockRight = swap;
            }

            swap = blockLeft;
            blockLeft = blockRight;
            blockRight = swap;
            blockRight ^= pArray[EmbeddedDataReader.ReadInt32(292)];
            blockLeft ^= pArray[EmbeddedDataReader.ReadInt32(296)];
            left = blockLeft;
            right = blockRight;
        }

        /// <summary>
        /// Same steps as EncryptBlock, but the round counter walks up through pArray, so the P
        /// entries are applied in the opposite order.
        /// </summary>
        private void DecryptBlock(ref uint left, ref uint right)
        {
            uint swap;
            uint blockLeft = left;
            uint blockRight = right;
            short round = (short)EmbeddedDataReader.ReadInt32(300);
            for (; round < EmbeddedDataReader.ReadInt32(308); round = (short)(round + EmbeddedDataReader.ReadInt32(304)))
            {
                blockLeft ^= pArray[round];
                blockRight = RoundFunction(blockLeft) ^ blockRight;
                swap = blockLeft;
                blockLeft = blockRight;
                blockRight = swap;
            }

            swap = blockLeft;
            blockLeft = blockRight;
            blockRight = swap;
            blockRight ^= pArray[EmbeddedDataReader.ReadInt32(312)];
            blockLeft ^= pArray[EmbeddedDataReader.ReadInt32(316)];
            left = blockLeft;
            right = blockRight;
        }

        /// <summary>
        /// Splits value into four fields using masks and shifts from the table, uses each field as
        /// a column in its own S-box row, and combines the lookups by add, XOR, add. The uint sums
        /// wrap modulo 2^32 unless the project enables checked arithmetic.
        /// </summary>
        private uint RoundFunction(uint value)
        {
            ushort lowest = (ushort)(value & EmbeddedDataReader.ReadInt32(320));
            value >>= EmbeddedDataReader.ReadInt32(324);
            ushort second = (ushort)(value & EmbeddedDataReader.ReadInt32(328));
            value >>= EmbeddedDataReader.ReadInt32(332);
            ushort third = (ushort)(value & EmbeddedDataReader.ReadInt32(336));
            value >>= EmbeddedDataReader.ReadInt32(340);
            ushort highest = (ushort)(value & EmbeddedDataReader.ReadInt32(344));
            uint result = sBoxes[EmbeddedDataReader.ReadInt32(348), highest] + sBoxes[EmbeddedDataReader.ReadInt32(352), third];
            result ^= sBoxes[EmbeddedDataReader.ReadInt32(356), second];
            result += sBoxes[EmbeddedDataReader.ReadInt32(360), lowest];
            return result;
        }
    }
}
