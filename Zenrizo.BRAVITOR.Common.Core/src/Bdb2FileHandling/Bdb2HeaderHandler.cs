/*
 * Reads and writes a fixed 26-byte header at the start of a bdb2 stream. The layout is the 4-byte
 * UTF-8 marker "bdb2", then 16 bytes of book GUID, then 6 bytes holding the version as decimal
 * text, right-aligned and padded with spaces. WriteHeader writes at the stream's current position.
 * ReadHeaderInformationAsync always seeks to offset 0 first, so the stream it reads must support
 * seeking.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public class Bdb2HeaderHandler : IBdb2HeaderHandler
    {
        private const int BookVersionByteCount = 6;
        private const int BookIdByteCount = 16;
        private static readonly byte[] FileTypeBytes = Encoding.UTF8.GetBytes("bdb2");

        public int HeaderLength
        {
            get
            {
                // Here 4 + 16 + 6 = 26 bytes, which is where the content after the header begins.
                return FileTypeBytes.Length + BookIdByteCount + BookVersionByteCount;
            }
        }

        public async Task<Bdb2HeaderInformation> ReadHeaderInformationAsync(Stream bdb2FileStream)
        {
            // Reading starts from the beginning whatever the stream's current position is, so the
            // header is always taken from the first bytes.
            bdb2FileStream.Seek(0, SeekOrigin.Begin);
            byte[] fileTypeBuffer = new byte[FileTypeBytes.Length];
            await bdb2FileStream.ReadAsync(fileTypeBuffer, 0, fileTypeBuffer.Length);
            // The marker is checked before any other field is read, so a non-bdb2 stream fails
            // with InvalidHeaderException rather than a parse error further on.
            bool isBdb2 = fileTypeBuffer.SequenceEqual(FileTypeBytes);
            if (!isBdb2)
            {
                throw new InvalidHeaderException("Only bdb2 files can be read");
            }

            byte[] bookIdBuffer = new byte[BookIdByteCount];
            byte[] bookVersionBuffer = new byte[BookVersionByteCount];
            await bdb2FileStream.ReadAsync(bookIdBuffer, 0, BookIdByteCount);
            await bdb2FileStream.ReadAsync(bookVersionBuffer, 0, BookVersionByteCount);

            // new Guid(byte[]) is the inverse of the ToByteArray call in WriteHeader, so the same
            // ID round-trips.
            Guid bookId = new Guid(bookIdBuffer);
            // Trim drops the leading padding spaces, so "    42" parses to 42. Text that is not a
            // valid short makes short.Parse throw.
            short bookVersion = short.Parse(Encoding.UTF8.GetString(bookVersionBuffer, 0, BookVersionByteCount).Trim());

            return new Bdb2HeaderInformation
            {
                BookId = bookId,
                BookVersion = bookVersion
            };
        }

        public void WriteHeader(Stream tempStream, Guid bookId, short bookVersion)
        {
            byte[] bookIdBytes = bookId.ToByteArray();
            byte[] bookVersionBytes = GetBookVersionBytes(bookVersion);

            // Guarding the layout keeps readers in step: GetBookVersionBytes returns exactly 6
            // bytes or throws, and a GUID is always 16 bytes.
            if (FileTypeBytes.Length + bookIdBytes.Length + bookVersionBytes.Length != HeaderLength)
            {
                throw new InvalidHeaderException(string.Format("The header length is not '{0}' bytes. fileType: '{1}', bookId: '{2}', bookVersion: '{3}",
                    HeaderLength, FileTypeBytes.Length, bookIdBytes.Length, bookVersionBytes.Length));
            }
            // Nothing seeks here, so the caller must position tempStream where the header belongs
            // before calling.
            tempStream.Write(FileTypeBytes, 0, FileTypeBytes.Length);
            tempStream.Write(bookIdBytes, 0, bookIdBytes.Length);
            tempStream.Write(bookVersionBytes, 0, bookVersionBytes.Length);
        }

        private byte[] GetBookVersionBytes(short bookVersion)
        {
            byte[] bookVersionBytes = Encoding.UTF8.GetBytes(bookVersion.ToString());

            // A short prints at most 6 characters, as in "-32768", which fits the field.
            if (bookVersionBytes.Length > BookVersionByteCount)
            {
                throw new ArgumentException(string.Format("The book version must not be longer than '{0}' bytes", BookVersionByteCount));
            }

            // Worked example: version 42 gives "42" (2 bytes), which is copied at offset 6 - 2 = 4
            // into a buffer of six spaces, producing "    42".
            if (bookVersionBytes.Length < BookVersionByteCount)
            {
                byte[] buffer = new byte[BookVersionByteCount];
                int code = (int)' ';
                for (int i = 0; i < BookVersionByteCount; ++i)
                {
                    buffer[i] = (byte)code;
                }
                bookVersionBytes.CopyTo(buffer, BookVersionByteCount - bookVersionBytes.Length);
                bookVersionBytes = buffer;
            }
            return bookVersionBytes;
        }
    }
}
