namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Can be used to show the translation IDs in the website instead of the translation values.
    /// </summary>
    public class ShowTranslationIdsLocalizationProvider : ILocalizationProvider
    {
        /// <summary>
        /// The culture is ignored, so every culture shows the same raw id.
        /// </summary>
        public string GetText(string localizationIdInput, string cultureName)
        {
            return GetText(localizationIdInput);
        }
 
        public string GetText(string localizationIdInput)
        {
            // Returns the id unchanged, which shows where each id is used in place of its
            // translation.
            return localizationIdInput;
        }
}
}
