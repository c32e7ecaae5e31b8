namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Localization cultures
    /// </summary>
    public static class LocalizationCultures
    {
        /// <summary>
        /// The default culture name
        /// </summary>
        public const string DefaultCultureName = "en-GB";

        /// <summary>
        /// The supported culture names
        /// </summary>
        public static readonly HashSet<string> SupportedCultureNames = new HashSet<string>
        {
            "es-ES",
            "fr-FR",
            "zh-CN",
            DefaultCultureName,
            "ja-JP",
            "de-DE",
            "pt-BR"
        };

        /// <summary>
        /// The supported cultures
        /// </summary>
        public static readonly CultureInfo[] SupportedCultures = {
            new CultureInfo("es-ES"),
            new CultureInfo("fr-FR"),
            new CultureInfo("zh-CN"),
            new CultureInfo(DefaultCultureName),
            new CultureInfo("ja-JP"),
            new CultureInfo("de-DE"),
            new CultureInfo("pt-BR")
        };
    }
}
