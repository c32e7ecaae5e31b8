/*
 * Declares asynchronous file system access by path string. This covers existence checks for files
 * and directories, whole-file byte and text reads, and byte writes. It also covers read-only and
 * output streams, deleting files and directories, listing subdirectories, ensuring a directory
 * exists, and directory size in bytes as a long.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Clients.Core.Infrastructure
{
    public interface IFileSystemAccessProvider
    {
        Task<bool> CheckDirectoryExistsAsync(string directoryPath);

        Task<bool> CheckFileExistsAsync(string filePath);

        Task<byte[]> ReadAllBytesAsync(string filePath);

        Task<string> ReadAllTextAsync(string filePath);

        Task WriteAllBytesAsync(string filePath, byte[] data);

        Task<Stream> GetReadyOnlyFileStreamAsync(string filePath);

        Task<Stream> CreateOutputStreamAsync(string filePath);

        Task DeleteFileAsync(string filePath);

        Task<IEnumerable<string>> GetSubdirectoriesAsync(string rootDirectoryPath);

        Task EnsureDirectoryExistsAsync(string path);

        Task<long> GetDirectorySizeInBytesAsync(string directoryPath);

        Task DeleteDirectoryAsync(string directoryPath);
    }
}
