/*
 * Builds every local path and file name used for offline data from one base folder. Fixed
 * subfolder names are joined onto LocalStorageBasePath on each access, so the base path and
 * FilePattern must be set before any path or name is requested. Names of persisted types come from
 * formatting FilePattern with a short type code and a number derived from CurrentFileVersion, and
 * some types add 1 or 3 to that number. Book, book index, user and user book content paths nest
 * inside the Books and Users folders.
 */
using System;
using System.Collections.Generic;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application;
using Zenrizo.BRAVITOR.Clients.Core.Models.Application.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo.Internal;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserContent;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo;
using Zenrizo.BRAVITOR.Clients.Core.Models.UserInfo.Internal;
using Path = System.IO.Path;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage
{
    /// <summary>
    /// Encapsulates all user storage related configuration.
    /// </summary>
    public class DefaultOfflineStorageConfiguration : IOfflineStorageConfiguration
    {
        /// <summary>
        /// Subfolder names under LocalStorageBasePath; the Users and Chapter folders are written
        /// inline in their properties instead.
        /// </summary>
        private const string BooksStoragePath = "Books";
        private const string ThumbnailStoragePath = "Thumbnails";
        private const string TenantImageStoragePath = "Images";
        private const string TenantProspectiveImageStoragePath = "ProspectiveImages";

        /// <summary>
        /// Number prepended to all names of files that will be written to local storage. If this is changed then this will cause a new set of files to be stored. Old stored files will no longer be used.
        /// </summary>
        public int CurrentFileVersion { get; set; }

        /// <summary>
        /// Composite format string: {0} receives the type code such as "us" and {1} the version
        /// number. A pattern without {1} would give the same name for every version.
        /// </summary>
        public string FilePattern { get; set; }

        /// <summary>
        /// Not checked here. Path.Combine throws ArgumentNullException when it is null, so every
        /// path member fails until it is set.
        /// </summary>
        public string LocalStorageBasePath { get; set; }

        public string StoragePathForAllBooks
        {
            get
            {
                return Path.Combine(LocalStorageBasePath, BooksStoragePath);
            }
        }

        public string StoragePathForAllThumbnails
        {
            get { return Path.Combine(LocalStorageBasePath, ThumbnailStoragePath); }
        }

        public string StoragePathForAllUsers
        {
            get
            {
                return Path.Combine(LocalStorageBasePath, "Users");
            }
        }

        public string StoragePathForChapter
        {
            get { return Path.Combine(LocalStorageBasePath, "Chapter"); }
        }

        /// <summary>
        /// Matches by exact Type equality, so a subclass, or a List&lt;T&gt; passed where
        /// IList&lt;T&gt; is listed, falls through to the exception. Every listed type has a
        /// distinct code.
        /// </summary>
        public string GetFileNameForType(Type type)
        {
            if (type == typeof(LocalUserSettings))
            {
                return string.Format(FilePattern, "us", CurrentFileVersion);
            }

            if (type == typeof(LocalApplicationSettings))
            {
                // Example: with FilePattern "{0}_{1}.dat" and CurrentFileVersion 5, this yields
                // "aps_6.dat", while LocalUserSettings yields "us_5.dat".
                return string.Format(FilePattern, "aps", CurrentFileVersion + 1);
            }

            if (type == typeof(IList<ActivatedDevice>))
            {
                return string.Format(FilePattern, "ad", CurrentFileVersion);
            }

            if (type == typeof(IList<BookLicenseInfo>))
            {
                return string.Format(FilePattern, "l", CurrentFileVersion + 1);
            }

            if (type == typeof(BookUserSettings))
            {
                return string.Format(FilePattern, "s", CurrentFileVersion);
            }

            if (type == typeof(Credentials))
            {
                return string.Format(FilePattern, "c", CurrentFileVersion);
            }

            if (type == typeof(ConfigurationData))
            {
                // Offset by 3, so with CurrentFileVersion 5 the name carries 8.
                return string.Format(FilePattern, "cd", CurrentFileVersion + 3);
            }

            if (type == typeof(ProspectiveConfigurationData))
            {
                return string.Format(FilePattern, "pcd", CurrentFileVersion);
            }

            if (type == typeof(UserProfile))
            {
                return string.Format(FilePattern, "p", CurrentFileVersion);
            }

            if (type == typeof(PersistedUserSession))
            {
                return string.Format(FilePattern, "ps", CurrentFileVersion);
            }

            if (type == typeof(UserContentSnapshot))
            {
                return string.Format(FilePattern, "ucs", CurrentFileVersion);
            }

            if (type == typeof(IList<ExtractedBookId>))
            {
                return string.Format(FilePattern, "ebm", CurrentFileVersion + 1);
            }

            if (type == typeof(IList<AdditionalFile>))
            {
                // to be consistent all offline files should increase to the current version + 1 when a breaking change for that file occurs
                // for this file there was no breaking change since release 2.0.0.0 so it is left as it.
                return string.Format(FilePattern, "ac", CurrentFileVersion);
            }

            if (type == typeof (HardwareInformation))
            {
                return string.Format(FilePattern, "h", CurrentFileVersion);
            }

            if (type == typeof (IList<Notification>))
            {
                return string.Format(FilePattern, "n", CurrentFileVersion);
            }

            if (type == typeof (TenantStyles))
            {
                return string.Format(FilePattern, "tc", CurrentFileVersion);
            }

            if (type == typeof (TenantImages))
            {
                return string.Format(FilePattern, "ti", CurrentFileVersion);
            }

            if (type == typeof (TenantStyleProspectiveImages))
            {
                return string.Format(FilePattern, "tp", CurrentFileVersion);
            }

            if (type == typeof(UserBookshelfInformation))
            {
                return string.Format(FilePattern, "ubi", CurrentFileVersion);
            }

            // Any type not listed above ends here, including null, which formats as empty text
            // inside the quotes of the message.
            throw new ArgumentException(string.Format("unknown type '{0}'", type));
        }

        /// <summary>
        /// Uses the bare Guid text in its default hyphenated form, with no FilePattern or version,
        /// so thumbnail names stay the same when CurrentFileVersion changes.
        /// </summary>
        public string GetFileNameForThumbnail(Guid bookId)
        {
            return bookId.ToString();
        }

        /// <summary>
        /// Gives Books/&lt;bookId&gt;/&lt;version&gt; under the base path, so each book version
        /// gets its own folder; GetStoragePathForBookUnversioned returns the parent folder holding
        /// them all.
        /// </summary>
        public string GetStoragePathForBook(Guid bookId, short version)
        {
            return Path.Combine(StoragePathForAllBooks, bookId.ToString(), version.ToString());
        }

        public string GetStoragePathForBookUnversioned(Guid bookId)
        {
            return Path.Combine(StoragePathForAllBooks, bookId.ToString());
        }

        public string GetStoragePathForTenantImage(string resourceKey)
        {
            // Appends ".bin" to resourceKey as given; unlike user names, no characters are
            // replaced.
            return Path.Combine(LocalStorageBasePath, TenantImageStoragePath, resourceKey + ".bin");
        }

        public string GetStoragePathForProspectiveTenantImage(string resourceKey)
        {
            return Path.Combine(LocalStorageBasePath, TenantProspectiveImageStoragePath, resourceKey + ".bin");
        }

        public string GetStoragePathForBookIndex(Guid bookId, short version)
        {
            // The index file sits inside the versioned book folder and uses type code "SI" with
            // the unshifted CurrentFileVersion.
            return Path.Combine(GetStoragePathForBook(bookId, version), string.Format(FilePattern, "SI", CurrentFileVersion));
        }

        public string GetStoragePathForUser(string userName)
        {
            string userFolderName = userName.Replace("@", "___");
            userFolderName = userFolderName.Replace(".", "__");
            userFolderName = userFolderName.ToLower();
            return Path.Combine(StoragePathForAllUsers, userFolderName);
        }

        public string GetStoragePathForUserBookContent(string userName, Guid bookId)
        {
            // Nests user book content as Users/<folder>/uc/<bookId>, reusing the user folder
            // mapping above.
            return Path.Combine(GetStoragePathForUser(userName), "uc", bookId.ToString());
        }
    }
}
