/*
 * Collects the 21 texts needed to write relative dates: the minute, hour, day, week, month and
 * year phrases, the ago and from-now tokens, and a pattern. It asks ILocalizationProvider for one
 * fixed key per text, all from the JavaScript key group. GetTranslations returns the texts as a
 * PrettyTimeTranslations object, and GetTranslationsAsJson hands that same object to
 * IJsonConverter when a string is needed. Nothing is cached, so each call repeats all 21 lookups
 * and reflects whatever the provider returns at that moment.
 */
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using Zenrizo.BRAVITOR.Common.Core.PrettyDateTime;
using Zenrizo.BRAVITOR.Common.Infrastructure.Localization;
using Zenrizo.Localization.Portable.Core;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    /// <summary>
    /// Reads the texts for friendly dates from the localization, in the current culture.
    /// </summary>
    public class PrettyTimeTranslationsProvider : IPrettyTimeTranslationsProvider
    {
        private readonly ILocalizationProvider localizationProvider;
        private readonly IJsonConverter jsonConverter;

        /// <summary>
        /// Stores both collaborators without null checks, so a missing one fails only when a method
        /// first uses it, with a NullReferenceException.
        /// </summary>
        public PrettyTimeTranslationsProvider(ILocalizationProvider localizationProvider, IJsonConverter jsonConverter)
        {
            this.localizationProvider = localizationProvider;
            this.jsonConverter = jsonConverter;
        }

        /// <summary>
        /// Builds a fresh set through GetTranslations and serializes it, so the JSON holds the same
        /// 21 values as the object; property naming and format are left to IJsonConverter.
        /// </summary>
        public string GetTranslationsAsJson()
        {
            return jsonConverter.Serialize(GetTranslations());
        }

        public PrettyTimeTranslations GetTranslations()
        {
            // Each property is filled from exactly one key in a one-to-one mapping, so a property
            // added to PrettyTimeTranslations gets no value from here until a matching line is
            // added.
            return new PrettyTimeTranslations
            {
                OneMinuteAgo = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTime1MinuteAgo_Text),
                OneMinuteFromNow = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTime1MinuteFromNow_Text),
                Minutes = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeMinutes_Text),
                OneHourAgo = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTime1HourAgo_Text),
                OneHourFromNow = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTime1HourFromNow_Text),
                Hours = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeHours_Text),
                Yesterday = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeYesterday_Text),
                Tomorrow = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeTomorrow_Text),
                Days = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeDays_Text),
                LastWeek = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeLastWeek_Text),
                NextWeek = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeNextWeek_Text),
                Weeks = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeWeeks_Text),
                LastMonth = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeLastMonth_Text),
                NextMonth = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeNextMonth_Text),
                Months = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeMonths_Text),
                LastYear = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeLastYear_Text),
                NextYear = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeNextYear_Text),
                Years = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeYears_Text),
                TokenFromNow = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeFromNow_Text),
                TokenAgo = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimeAgo_Text),
                Pattern = localizationProvider.GetText(LocalizationKeys.JavaScript.PrettyTimePattern_Text)
            };
        }
    }
}
