/*
 * Client-wide settings: the selected language, the selected tenant and a map of last access times
 * keyed by book id string. SetBookAccessTime only moves a book's time forward, and
 * GetLastBookAccessTime returns DateTime.MinValue for a book that was never recorded.
 */
using System;
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Clients.Core.Models.Application
{
    public class LocalApplicationSettings
    {
        public LocalApplicationSettings()
        {
            LastBookAccessDateTimes = new Dictionary<string, DateTime>();
        }

        //supposed to be book id string instead of Guid
        public Dictionary<string, DateTime> LastBookAccessDateTimes { get; set; }

        public string SelectedLanguageIsoCode { get; set; }

        public string SelectedTenant { get; set; }

        public DateTime GetLastBookAccessTime(string bookId)
        {
            DateTime lastAccess;
            // Dictionary lookups throw ArgumentNullException when bookId is null.
            if (LastBookAccessDateTimes.TryGetValue(bookId, out lastAccess))
            {
                return lastAccess;
            }

            return DateTime.MinValue;
        }

        public void SetBookAccessTime(string bookId, DateTime accesTime)
        {
            DateTime persistedLastAccessTimeForBook;
            // Earlier times are ignored. With 10:00 stored, passing 09:00 keeps 10:00, while 11:00
            // or an equal 10:00 overwrites it.
            if (LastBookAccessDateTimes.TryGetValue(bookId, out persistedLastAccessTimeForBook) && accesTime < persistedLastAccessTimeForBook)
            {
                return;
            }

            LastBookAccessDateTimes[bookId] = accesTime;
        }
    }
}
