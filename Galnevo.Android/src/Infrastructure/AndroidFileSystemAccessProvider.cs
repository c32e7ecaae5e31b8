/*
 * Implements IFileSystemAccessProvider on the local file system through System.IO, passing every
 * path through SanitizePath first. Most methods wrap the synchronous System.IO call in Task.Run so
 * it runs on a thread-pool thread; ReadAllTextAsync instead opens the file on the caller's thread
 * and awaits only the read. Writers create missing parent directories before writing, and both
 * delete methods do nothing when the target is absent. The class holds no state, so calls need no
 * particular order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

namespace Galnevo.Android.Infrastructure
{
    public class AndroidFileSystemAccessProvider : IFileSystemAccessProvider
    {
        /// <summary>
        /// Turns a path such as a\b.txt into a/b.txt so it resolves on Android; a null path throws
        /// here.
        /// </summary>
        private string SanitizePath(string filePath) => filePath.Replace(@"\", "/");

        public async Task<bool> CheckDirectoryExistsAsync(string directoryPath) => await Task.Run(() => Directory.Exists(SanitizePath(directoryPath)));

        public async Task<bool> CheckFileExistsAsync(string filePath) => await Task.Run(() => File.Exists(SanitizePath(filePath)));

        public async Task<Stream> CreateOutputStreamAsync(string filePath) => await Task.Run(() =>
        {
            filePath = SanitizePath(filePath);
            string path = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrWhiteSpace(path))
            {
                Directory.CreateDirectory(path);
            }
            // FileMode.Create truncates an existing file or creates a new one; the caller owns the
            // returned stream and must dispose it.
            return new FileStream(filePath, FileMode.Create);
        });

        public async Task DeleteDirectoryAsync(string directoryPath) => await Task.Run(() =>
        {
            if (Directory.Exists(SanitizePath(directoryPath)))
            {
                // The true flag deletes the directory's contents recursively.
                Directory.Delete(SanitizePath(directoryPath), true);
            }
        });

        public async Task DeleteFileAsync(string filePath) => await Task.Run(() =>
        {
            if (File.Exists(SanitizePath(filePath)))
            {
                File.Delete(SanitizePath(filePath));
            }
        });

        public async Task EnsureDirectoryExistsAsync(string path) => await Task.Run(() =>
        {
            path = SanitizePath(path);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        });

        public async Task<long> GetDirectorySizeInBytesAsync(string directoryPath) => await Task.Run(async () =>
        {
            var directory = new DirectoryInfo(SanitizePath(directoryPath));
            var files = directory.GetFiles();
            long size = 0;
            foreach (var file in files)
            {
                size += file.Length;
            }
            // File lengths at this level are summed first, then each subdirectory is measured
            // recursively; for example, files of 100 and 50 bytes plus a subfolder holding 30
            // bytes give 180.
            var subdirectories = directory.GetDirectories();
            foreach (var subdir in subdirectories)
            {
                size += await GetDirectorySizeInBytesAsync(subdir.FullName);
            }
            return size;
        });

        public async Task<Stream> GetReadyOnlyFileStreamAsync(string filePath) => await Task.Run(() => new FileStream(SanitizePath(filePath), FileMode.Open, FileAccess.Read));

        public async Task<IEnumerable<string>> GetSubdirectoriesAsync(string rootDirectoryPath) => await Task.Run(() =>
        {
            var directory = new DirectoryInfo(SanitizePath(rootDirectoryPath));
            // Only immediate children are listed, returned as full paths.
            var subDirectories = directory.GetDirectories();
            return subDirectories.Select(d => d.FullName);
        });

        public async Task<byte[]> ReadAllBytesAsync(string filePath) => await Task.Run(() => File.ReadAllBytes(SanitizePath(filePath)));

        public async Task<string> ReadAllTextAsync(string filePath)
        {
            // FileShare.Read lets other readers open the file at the same time but blocks writers
            // while it is open.
            using (var fileStream = File.Open(SanitizePath(filePath), FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var reader = new StreamReader(fileStream))
            {
                return await reader.ReadToEndAsync();
            }
        }

        public async Task WriteAllBytesAsync(string filePath, byte[] data) => await Task.Run(async () =>
        {
            filePath = SanitizePath(filePath);
            var path = Path.GetDirectoryName(filePath);
            await EnsureDirectoryExistsAsync(path);
            // WriteAllBytes replaces any existing file content.
            File.WriteAllBytes(filePath, data);
        });
    }
}
