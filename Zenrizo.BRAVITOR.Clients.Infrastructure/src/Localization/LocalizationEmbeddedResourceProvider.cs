namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using Zenrizo.Localization.Portable.Core;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <inheritdoc />
    /// <summary>
    /// Localization embedded resource provider
    /// </summary>
    public class LocalizationEmbeddedResourceProvider : ILocalizationSourceProvider
    {
        /// <summary>
        /// The source provider settings
        /// </summary>
        private readonly LocalizationEmbeddedResourceProviderSettings settings;

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the LocalizationEmbeddedResourceProvider
        /// </summary>
        /// <param name="settings">Localization embedded resource provider settings</param>
        public LocalizationEmbeddedResourceProvider(LocalizationEmbeddedResourceProviderSettings settings)
        {
            this.settings = settings;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets data for a given culture
        /// </summary>
        /// <param name="culture">The culture</param>
        /// <returns>Data for a given culture</returns>
        public string GetDataForCulture(CultureInfo culture)
        {
            // The resource name is the namespace, the culture name and the extension joined
            // without separators, so Namespace must end with its own dot and FileExtension must
            // start with one. For example, "App.Lang." plus "fr-FR" plus ".json" gives
            // "App.Lang.fr-FR.json".
            var resourceStreamName = this.settings.Namespace + culture.Name + this.settings.FileExtension;

            // If no resource has that name, the stream is null and the StreamReader constructor
            // throws.
            using (var sr = new StreamReader(this.settings.Assembly.GetManifestResourceStream(resourceStreamName)))
            {
                return sr.ReadToEnd();
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Saves data for a given culture
        /// </summary>
        /// <param name="culture">The culture</param>
        /// /// <param name="data">The data</param>
        public void SaveDataForCulture(CultureInfo culture, string data)
        {
            // -----------------------------------------------------------
            // Only saving for local files possible
            // -----------------------------------------------------------

            throw new NotImplementedException();
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets all supported cultures
        /// </summary>
        /// <returns>Supported cultures</returns>
        public IList<CultureInfo> GetAllSupportedCultures()
        {
            // A fresh list is returned, so callers can change it without touching the shared
            // array.
            return LocalizationCultures.SupportedCultures.ToList();
        }
    }
}
