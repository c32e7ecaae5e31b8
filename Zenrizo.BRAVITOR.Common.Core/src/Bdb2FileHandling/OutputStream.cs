/*
 * Pairs a target stream with a flag telling whether to close it after writing.
 */
using System.IO;

namespace Zenrizo.BRAVITOR.Common.Core.Bdb2FileHandling
{
    public class OutputStream
    {
        public Stream Stream { get; set; }
        public bool CloseAfterWriting { get; set; }
    }
}
