/*
 * Wraps IFileSystemAccessProvider so that callers deal only with paths and byte arrays. Saving and
 * removing pass straight through, and loading checks for the file before reading it.
 */
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    /// <summary>
    /// Reads and writes whole files through the file system access provider; loading a missing
    /// file gives null.
    /// </summary>
    internal class SimpleFileDataStorage : IFileDataStorage
    {
        private readonly IFileSystemAccessProvider fileSystemAccessProvider;

        public SimpleFileDataStorage(IFileSystemAccessProvider fileSystemAccessProvider)
        {
            this.fileSystemAccessProvider = fileSystemAccessProvider;
        }

        public async Task<byte[]> LoadAsync(string storageFilePath)
        {
            // An absent file gives null, so callers can tell "nothing stored" apart from a stored
            // empty array.
            if (!await fileSystemAccessProvider.CheckFileExistsAsync(storageFilePath).ConfigureAwait(false))
            {
                return null;
            }
            return await fileSystemAccessProvider.ReadAllBytesAsync(storageFilePath).ConfigureAwait(false);
        }

        public async Task RemoveAsync(string storageFilePath)
        {
            // Delete and write go straight to the provider, so their behaviour for a missing file
            // or folder is the provider's.
            await fileSystemAccessProvider.DeleteFileAsync(storageFilePath).ConfigureAwait(false);
        }

        public async Task SaveAsync(string storageFilePath, byte[] data)
        {
            await fileSystemAccessProvider.WriteAllBytesAsync(storageFilePath, data).ConfigureAwait(false);
        }
    }
}
