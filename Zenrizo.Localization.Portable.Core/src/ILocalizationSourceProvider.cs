using System.Collections.Generic;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Get the source (XMl) for a culture
    /// </summary>
    public interface ILocalizationSourceProvider
    {
        /// <summary>
        /// Returns the whole raw source for one culture as a single string.
        /// </summary>
        string GetDataForCulture(CultureInfo culture);
        /// <summary>
        /// Replaces the stored source for the culture with the data given.
        /// </summary>
        void SaveDataForCulture(CultureInfo culture, string data);

        IList<CultureInfo> GetAllSupportedCultures();
    }
}
