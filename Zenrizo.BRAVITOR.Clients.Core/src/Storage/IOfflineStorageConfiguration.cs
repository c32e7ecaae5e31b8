/*
 * Central source of local storage locations. It has a settable base path, file pattern and file
 * version. Its methods build file names for a type or a thumbnail, and storage paths for a book
 * version, an unversioned book, a user, a user's book content and tenant images. Read-only paths
 * cover all books, users, thumbnails and chapters.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Zenrizo.BRAVITOR.Clients.Core.Storage
{
    [SuppressMessage("Microsoft.Maintainabilit", "CA1515:ConsiderMakingPublicTypesInternal", Justification = "Used for uncoupling of type unncessary")]
    public interface IOfflineStorageConfiguration
    {
        int CurrentFileVersion { get; set; }
        string FilePattern { get; set; }
        string LocalStorageBasePath { get; set; }

        string GetFileNameForType(Type type);
        string GetFileNameForThumbnail(Guid bookId);

        string GetStoragePathForBookIndex(Guid bookId, short version);

        string GetStoragePathForBook(Guid bookId, short version);
        string GetStoragePathForBookUnversioned(Guid guid);
        string GetStoragePathForUser(string userName);
        string GetStoragePathForUserBookContent(string userName, Guid bookId);

        string GetStoragePathForTenantImage(string resourceKey);
        string GetStoragePathForProspectiveTenantImage(string resourceKey);

        string StoragePathForAllBooks { get; }
        string StoragePathForAllUsers { get; }
        string StoragePathForAllThumbnails { get; }
        string StoragePathForChapter { get; }
    }
}
