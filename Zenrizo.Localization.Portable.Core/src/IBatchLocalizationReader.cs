using System.Collections.Generic;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Load all translations at the sane time
    /// </summary>
    /// <remarks>
    /// Example usage:
    /// * they are loaded at the start of the application. 
    /// * they are loaded at nightly work to be used the other day. 
    /// * They are loaded when the translation web application is started. To be the source for clients. 
    /// </remarks>
    public interface IBatchLocalizationReader
    {
        /// <summary>
        /// Returns every text of one culture. Null or an empty result is logged by the cached
        /// provider and cached as an empty table.
        /// </summary>
        IDictionary<LocalizationLookup, string> GetAllLocalizationForCulture(CultureInfo culture);

        /// <summary>
        /// Lists the cultures the source can supply texts for.
        /// </summary>
        IList<CultureInfo> GetAllSupportedCultures();
    }
}
