/*
 * Contract for a per-culture translation cache: GetOrAdd returns the stored dictionary, building
 * it with get when missing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    public interface IMemoryLocalizationStorage
    {
        IDictionary<string, string> GetOrAdd(CultureInfo culture, Func<CultureInfo, IDictionary<string, string>> get);

        void Clear();
    }
}
