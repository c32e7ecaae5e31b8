/*
 * Returns placeholder text built from the id, and from the culture name in the two-argument
 * overload, without reading any source.
 */
namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Provides dummy data.
    /// </summary>
    public class SampleLocalizationProvider : ILocalizationProvider
    {
        public string GetText(string localizationIdInput)
        {
            return "Dummy Text for: " + localizationIdInput;
        }

        public string GetText(string localizationIdInput, string cultureName)
        {
            return $"Dummy Text for '{localizationIdInput}' in {cultureName}";
        }
    }
}
