/*
 * Looks up a bookshelf book by Id and keeps two per-user values in a settings store: the Id of the
 * currently open book and a last-seen-on-reader flag. Each key is the key name, an underscore and
 * the username.
 */
namespace Galnevo.PCL.Infrastructure
{
    using System;
    using Zenrizo.BRAVITOR.Clients.Core.Models.BookInfo;

    public class CurrentlyReadingHelper
    {
        private const string CurrentlyOpenBookKey = "CURRENTLY_OPEN_BOOK";

        private const string LastSeenOnReaderKey = "LAST_SEEN_ON_READER";

        public static BookshelfBook FindBookById(
            UserBookshelfInformation userBookshelfInformation,
            string bookshelfBookId)
        {
            // Only the first category is searched. An empty Id, null information or no categories
            // returns null.
            if (bookshelfBookId != string.Empty && userBookshelfInformation != null
                && userBookshelfInformation.Categories != null
                && userBookshelfInformation.Categories.Count > 0)
            {
                foreach (var bookstem in userBookshelfInformation.Categories[0].Bookstems)
                {
                    foreach (var book in bookstem.Books)
                    {
                        if (book.Id.ToString() == bookshelfBookId)
                        {
                            return book;
                        }
                    }
                }
            }

            return null;
        }

        public static string GetCurrentlyReadingBookId(SettingsStore settingsStore, string username)
        {
            // For user "ann" the key is "CURRENTLY_OPEN_BOOK_ann".
            return settingsStore.Get(string.Format("{0}_{1}", CurrentlyOpenBookKey, username), string.Empty);
        }

        public static bool GetLastSeenOnReader(SettingsStore settingsStore, string username)
        {
            try
            {
                // An empty or non-boolean stored value makes bool.Parse throw, and that exception
                // is turned into false.
                return bool.Parse(settingsStore.Get(string.Format("{0}_{1}", LastSeenOnReaderKey, username), string.Empty));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SetCurrentlyReadingBookId(SettingsStore settingsStore, string username, string currentlyReadingBookId)
        {
            // Uses the same key format as GetCurrentlyReadingBookId, so the getter reads this same
            // key.
            settingsStore.Set(string.Format("{0}_{1}", CurrentlyOpenBookKey, username), currentlyReadingBookId);
        }

        public static void SetLastSeenOnReader(SettingsStore settingsStore, string username, bool lastSeenOnReader)
        {
            // Stores "True" or "False", which bool.Parse in GetLastSeenOnReader reads back.
            settingsStore.Set(string.Format("{0}_{1}", LastSeenOnReaderKey, username), lastSeenOnReader.ToString());
        }
    }
}    
