namespace Zenrizo.BRAVITOR.Clients.Core.Storage.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;

    /// <summary>
    /// Implementation of a file system access provider that repeats all file system actions if encountered exception matches certain settings.
    /// </summary>
    internal class RepeatedFileSystemAccessProvider : IRepeatedFileSystemAccessProvider
    {
        private readonly IFileSystemAccessProvider fileSystemAccessProvider;
        private readonly RepeatedFileSystemAccessProviderSettings settings;

        /// <summary>
        /// Both arguments are stored as given, with no null checks. A null value only surfaces when
        /// a file operation is first called.
        /// </summary>
        public RepeatedFileSystemAccessProvider(IFileSystemAccessProvider fileSystemAccessProvider, RepeatedFileSystemAccessProviderSettings settings)
        {
            this.fileSystemAccessProvider = fileSystemAccessProvider;
            this.settings = settings;
        }

        /// <summary>
        /// Checks if specified directory exists.
        /// </summary>
        /// <param name="directoryPath">Directory path.</param>
        /// <returns>'True' if directory exists, 'false' otherwise.</returns>
        public async Task<bool> CheckDirectoryExistsAsync(string directoryPath)
        {
            // The path is captured by the lambda, so every retry checks the same path again.
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.CheckDirectoryExistsAsync(directoryPath));
        }

        /// <summary>
        /// Checks if specified file exists.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>'True' if file exists, 'false' otherwise.</returns>
        public async Task<bool> CheckFileExistsAsync(string filePath)
        {
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.CheckFileExistsAsync(filePath));
        }

        /// <summary>
        /// Creates stream to the file for writing.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>Writable stream.</returns>
        public async Task<Stream> CreateOutputStreamAsync(string filePath)
        {
            // A stream that fails to open is retried. A stream that does open is returned to the
            // caller, who owns it and must dispose it.
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.CreateOutputStreamAsync(filePath));
        }

        /// <summary>
        /// Deletes the specified directory.
        /// </summary>
        /// <param name="directoryPath">Directory path.</param>
        public async Task DeleteDirectoryAsync(string directoryPath)
        {
            await this.RepeatActionAsync(() => this.fileSystemAccessProvider.DeleteDirectoryAsync(directoryPath));
        }

        /// <summary>
        /// Deletes the specified file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        public async Task DeleteFileAsync(string filePath)
        {
            await this.RepeatActionAsync(() => this.fileSystemAccessProvider.DeleteFileAsync(filePath));
        }

        /// <summary>
        /// Ensures that directory with the specified path exists (if it doesn't exist, it is created).
        /// </summary>
        /// <param name="path">Path to check.</param>
        public async Task EnsureDirectoryExistsAsync(string path)
        {
            await this.RepeatActionAsync(() => this.fileSystemAccessProvider.EnsureDirectoryExistsAsync(path));
        }

        /// <summary>
        /// Gets the size of the directory contents in bytes.
        /// </summary>
        /// <param name="directoryPath">Directory path.</param>
        /// <returns>Size of directory contents in bytes.</returns>
        public async Task<long> GetDirectorySizeInBytesAsync(string directoryPath)
        {
            // Unlike every other member, this call is passed straight through without retries, so
            // any failure reaches the caller unwrapped on the first try.
            return await this.fileSystemAccessProvider.GetDirectorySizeInBytesAsync(directoryPath);
        }

        /// <summary>
        /// Retrieves stream to the file for reading.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>Readable stream.</returns>
        public async Task<Stream> GetReadyOnlyFileStreamAsync(string filePath)
        {
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.GetReadyOnlyFileStreamAsync(filePath));
        }

        /// <summary>
        /// Retrieves all subdirectories of given root directory.
        /// </summary>
        /// <param name="rootDirectoryPath">Directory root path.</param>
        /// <returns>File paths enumerable.</returns>
        public async Task<IEnumerable<string>> GetSubdirectoriesAsync(string rootDirectoryPath)
        {
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.GetSubdirectoriesAsync(rootDirectoryPath));
        }

        /// <summary>
        /// Reads all bytes from the file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>File contents.</returns>
        public async Task<byte[]> ReadAllBytesAsync(string filePath)
        {
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.ReadAllBytesAsync(filePath));
        }

        /// <summary>
        /// Reads entire content of the file as text.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>File contents.</returns>
        public async Task<string> ReadAllTextAsync(string filePath)
        {
            return await this.RepeatFunctionAsync(() => this.fileSystemAccessProvider.ReadAllTextAsync(filePath));
        }

        /// <summary>
        /// Writes data to the file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="data">Data to be written to the file.</param>
        public async Task WriteAllBytesAsync(string filePath, byte[] data)
        {
            // The same data array is handed to every try. If a try fails partway through writing,
            // the next try writes the whole array again.
            await this.RepeatActionAsync(() => this.fileSystemAccessProvider.WriteAllBytesAsync(filePath, data));
        }

        /// <summary>
        /// Performs specified action. If exception occurs, the method tries to retry the action multiple times as configured.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        /// <param name="caller">Caller.</param>
        private async Task RepeatActionAsync(Func<Task> action, [CallerMemberName]string caller = "")
        {
            // Actions without a result are run through the same loop as functions by returning a
            // dummy null. This gives them the same tries, delay and error message. The caller name
            // is passed on explicitly, because otherwise CallerMemberName would record this
            // method's name.
            await this.RepeatFunctionAsync<object>(
                async () =>
                {
                    await action().ConfigureAwait(false);
                    return null;
                }, caller);
        }

        /// <summary>
        /// Performs specified function and retrieves the result. If exception occurs, the method tries to retry the action multiple times as configured.
        /// </summary>
        /// <typeparam name="T">Type of the result.</typeparam>
        /// <param name="function">Function to perform.</param>
        /// <param name="caller">Caller.</param>
        /// <returns>Result of specified function.</returns>
        private async Task<T> RepeatFunctionAsync<T>(Func<Task<T>> function, [CallerMemberName]string caller = "")
        {
            // Each call to this method starts with its own count, so tries are never shared
            // between operations or between concurrent calls.
            int tries = 0;

            while (true)
            {
                try
                {
                    // ConfigureAwait(false) keeps the retries and delays off the caller's
                    // synchronization context. Without it, a caller that blocks on the returned
                    // task from a UI thread could deadlock.
                    return await function().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    tries++;

                    // MaxTriesWhenException counts every call, the first one included, so a value
                    // of 3 gives one call plus at most two retries, which is three calls in all. A
                    // value of 0 or 1 ends the loop on the first failure.
                    if (tries >= this.settings.MaxTriesWhenException)
                    {
                        // The wrapper exception names the public method, taken from the caller
                        // string, and the number of tries. The last failure is kept as the inner
                        // exception, and the failures before it are not kept.
                        throw new Exception(string.Format("Exception occured while accessing file in RepeatedFileSystemAccessProvider - '{0}': too many tries ({1}).", caller, tries), ex);
                    }
                }

                // The pause runs only after a failed try. A successful try returns inside the try
                // block, and the last allowed try throws before this line, so the final failure is
                // never followed by a delay.
                await Task.Delay(this.settings.DelayMsBetweenTries).ConfigureAwait(false);
            }
        }
    }
}
