namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using Zenrizo.BRAVITOR.Clients.Core.Localization;
    using System.Globalization;

    /// <inheritdoc />
    /// <summary>
    /// Default language provider
    /// </summary>
    public class DefaultLanguageProvider : IDefaultLanguageProvider
    {
        /// <inheritdoc />
        /// <summary>
        /// Gets the default language ISO code - see <see cref="P:Zenrizo.BRAVITOR.Clients.Core.Localization.ILanguageManager.CurrentCulture" />
        /// </summary>
        /// <returns>Default language ISO code</returns>
        public string GetDefaultLanguageIsoCode()
        {
            // Returns the constant "en-GB", which is also a member of the supported set.
            return LocalizationCultures.DefaultCultureName;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the default culture.
        /// </summary>
        /// <returns>The default culture</returns>
        public CultureInfo GetDefaultCulture()
        {
            // A new CultureInfo instance is created on every call.
            return new CultureInfo(LocalizationCultures.DefaultCultureName);
        }
    }
}
