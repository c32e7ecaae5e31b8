namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Localization is provided throw the interface
    /// </summary>
    public interface ILocalizationProvider
    {
        /// <summary>
        /// Uses the culture chosen by the implementation, such as the configured resolver.
        /// </summary>
        string GetText(string localizationIdInput);
        string GetText(string localizationIdInput, string cultureName);
    }
}
