/*
 * Holds the current culture and raises LanguageChanged. ChangeCulture also takes a sender, and a
 * lookup finds a supported culture by its ISO code.
 */
using System;
using System.Globalization;

namespace Zenrizo.BRAVITOR.Clients.Core.Localization
{
    public interface ILanguageManager
    {
        event Action<object, EventArgs> LanguageChanged;

        CultureInfo CurrentCulture { get; }

        void ChangeCulture(CultureInfo culture, object sender);

        bool TryGetSupportedCultureByIsoCode(string isoCode, out CultureInfo supportedCulture);
    }
}
