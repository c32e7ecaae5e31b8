using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Helpers
{
    /// <summary>
    /// Unpacks gzip-compressed book content.
    /// </summary>
    internal static class GZipCompressionHelper
    {
        /// <summary>
        /// Decompresses the bytes and reads them as UTF-8 text.
        /// </summary>
        public static async Task<string> DecompressContentAsync(byte[] compressedContent)
        {
            using (var gzipStream = new GZipStream(new MemoryStream(compressedContent), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzipStream, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }
    }
}
