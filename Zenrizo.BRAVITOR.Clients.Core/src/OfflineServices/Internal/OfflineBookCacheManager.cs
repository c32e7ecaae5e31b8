/*
 * Measures and trims the offline book cache, which is the set of subdirectories under the
 * configured all-books storage path. Each method first checks that this root exists and returns
 * early, or returns zero, when it does not. Every file system call goes through the repeated file
 * system access provider. Eviction reads last access times from the local application settings,
 * keyed by the GUID found in each folder path, and deletes folders in ascending order of that
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Clients.Core.DomainServices;
using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal.Interfaces;
using Zenrizo.BRAVITOR.Clients.Core.Storage;

namespace Zenrizo.BRAVITOR.Clients.Core.OfflineServices.Internal
{
    internal class OfflineBookCacheManager : IOfflineBookCacheManager
    {
        /// <summary>
        /// Bytes per megabyte, 1,048,576; for example 5,242,880 bytes gives 5.0.
        /// </summary>
        private const double OneMb = 1024.0 * 1024.0;
        /// <summary>
        /// Matches a GUID in the hyphenated 8-4-4-4-12 hex form, in either letter case; the word
        /// boundaries stop it matching inside a longer run of hex characters.
        /// </summary>
        private static readonly Regex GuidRegex = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-F0-9]{12}\b", RegexOptions.IgnoreCase);
        private readonly ILocalApplicationSettingsService localApplicationSettingsService;
        private readonly ILogger logger;
        private readonly IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider;
        private readonly IOfflineStorageConfiguration storageConfiguration;

        public OfflineBookCacheManager(IOfflineStorageConfiguration storageConfiguration, IRepeatedFileSystemAccessProvider repeatedFileSystemAccessProvider, ILocalApplicationSettingsService localApplicationSettingsService, ILogger logger)
        {
            this.storageConfiguration = storageConfiguration;
            this.repeatedFileSystemAccessProvider = repeatedFileSystemAccessProvider;
            this.localApplicationSettingsService = localApplicationSettingsService;
            this.logger = logger;
        }

        /// <summary>
        /// deleteCount caps how many folders are removed: with fewer folders, all of them go, and
        /// zero or a negative count removes none. excludeBookId, when given, keeps that book's
        /// folder out of the candidates.
        /// </summary>
        public async Task DeleteLastAccessedBooksFromCacheAsync(int deleteCount, Guid? excludeBookId)
        {
            if (!await this.repeatedFileSystemAccessProvider.CheckDirectoryExistsAsync(this.storageConfiguration.StoragePathForAllBooks))
            {
                return;
            }
            IList<string> subdirectories = (await this.repeatedFileSystemAccessProvider.GetSubdirectoriesAsync(this.storageConfiguration.StoragePathForAllBooks)).ToList();
            if (excludeBookId.HasValue)
            {
                // A Guid prints in its lowercase hyphenated form, and Contains compares it
                // case-sensitively against the whole folder path.
                var currentBookId = excludeBookId.ToString();
                subdirectories = subdirectories.Where(dir => !dir.Contains(currentBookId)).ToArray();
            }
            var localAppSettings = await localApplicationSettingsService.LoadSettingsOrDefaultAsync();
            // The lookup key is the first GUID in the full path. Take runs after the sort, so only
            // the deleteCount folders with the earliest times are kept for deletion.
            subdirectories = subdirectories.OrderBy(dir => localAppSettings.GetLastBookAccessTime(GuidRegex.Match(dir).Value)).Take(deleteCount).ToArray();
            foreach (var directory in subdirectories)
            {
                // Each folder is deleted on its own. A failure is logged as a warning and the loop
                // continues, so one undeletable folder neither stops the rest nor makes the method
                // throw.
                try
                {
                    await repeatedFileSystemAccessProvider.DeleteDirectoryAsync(directory);
                }
                catch (Exception)
                {
                    logger.Warn($"Could not delete book cache folder '{directory}'");
                }
            }
        }

        public async Task<Int32> GetCurrentBookCountAsync()
        {
            if (!await this.repeatedFileSystemAccessProvider.CheckDirectoryExistsAsync(this.storageConfiguration.StoragePathForAllBooks))
            {
                return 0;
            }
            var subdirectories = await this.repeatedFileSystemAccessProvider.GetSubdirectoriesAsync(this.storageConfiguration.StoragePathForAllBooks);
            // Counts every subdirectory, including any whose path holds no GUID.
            return subdirectories.Count();
        }

        public async Task<Double> GetCurrentSizeMegabytesAsync()
        {
            if (!await this.repeatedFileSystemAccessProvider.CheckDirectoryExistsAsync(this.storageConfiguration.StoragePathForAllBooks))
            {
                return 0.0;
            }
            var bytesCount = await this.repeatedFileSystemAccessProvider.GetDirectorySizeInBytesAsync(this.storageConfiguration.StoragePathForAllBooks);
            return bytesCount / OneMb;
        }
    }
}
