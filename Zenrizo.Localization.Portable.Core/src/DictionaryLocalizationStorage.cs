/*
 * Keeps one translation dictionary per culture and calls the supplied loader only when that
 * culture is absent. Clear drops every culture, so the next request loads it again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    public class DictionaryLocalizationStorage : IMemoryLocalizationStorage
    {
        private readonly ConcurrentDictionary<CultureInfo, IDictionary<string, string>> allLocalization =
            new ConcurrentDictionary<CultureInfo, IDictionary<string, string>>();

        public IDictionary<string, string> GetOrAdd(CultureInfo culture, Func<CultureInfo, IDictionary<string, string>> get)
        {
            // ConcurrentDictionary may run the loader more than once for concurrent first
            // requests, but only one result is stored.
            return allLocalization.GetOrAdd(culture, get);
        }


        public void Clear()
        {
            allLocalization.Clear();
        }
    }
}
