/*
 * Keeps each culture's localization text as one file in a configured directory, opening streams
 * through factories from the settings. Reads and writes build the path the same way, from culture
 * name plus file extension, and the supported cultures are derived back from the file names in
 * that directory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zenrizo.Localization.Portable.Core;
using System.IO;
using System.Linq;

namespace Zenrizo.Localization.Portable.Json
{
    public class LocalizationFileProvider : ILocalizationSourceProvider
    {
        private readonly LocalizationFileProviderSettings localizationFileProviderSettings;

        public LocalizationFileProvider(LocalizationFileProviderSettings localizationFileProviderSettings)
        {
            if (localizationFileProviderSettings == null)
            {
                throw new ArgumentNullException("localizationFileProviderSettings");
            }
            this.localizationFileProviderSettings = localizationFileProviderSettings;
        }

        public string GetDataForCulture(CultureInfo culture)
        {
            string filePath = this.GetFileNameFromCulture(culture);
            // Disposing the reader also closes the stream the factory returned.
            using (var streamReader = new StreamReader(this.localizationFileProviderSettings.ReadFileStreamFactory(filePath)))
            {
                return streamReader.ReadToEnd();
            }
        }

        public void SaveDataForCulture(CultureInfo culture, string data)
        {
            string filePath = this.GetFileNameFromCulture(culture);
            // Disposing the writer flushes the text and closes the factory's stream.
            using (var streamWriter = new StreamWriter(this.localizationFileProviderSettings.WriteFileStreamFactory(filePath)))
            {
                streamWriter.Write(data);
            }
        }

        public IList<CultureInfo> GetAllSupportedCultures()
        {
            // The listing callback is optional in the settings, so only this method depends on it.
            if (localizationFileProviderSettings.GetFilesInDirectoryCallback == null)
            {
                throw new NotSupportedException("To get all supported cultures, the GetFilesInDirectoryCallback must be set in the LocalizationFileProviderSettings ");
            }
            // Only files whose extension equals the configured one exactly, compared
            // case-sensitively, are kept; for example, 'fr-FR.resj' yields 'fr-FR'.
            var fileNames = localizationFileProviderSettings.GetFilesInDirectoryCallback(localizationFileProviderSettings.Directory)
                .Where(x => Path.GetExtension(x) == localizationFileProviderSettings.FileExtension)
                .Select(Path.GetFileNameWithoutExtension);
            var cultures = new List<CultureInfo>();
            foreach (var fileName in fileNames)
            {
                try
                {
                    // A file name that is not a valid culture name throws here and is skipped, so
                    // stray files do not break the listing.
                    cultures.Add(new CultureInfo(fileName));
                }
                catch (Exception)
                {
                    //Ignore all
                }
            }
            return cultures;

        }
        private string GetFileNameFromCulture(CultureInfo culture)
        {
            // For example, directory 'Loc' and culture fr-FR with the default extension give 'Loc'
            // combined with 'fr-FR.resj'.
            return Path.Combine(localizationFileProviderSettings.Directory, culture.Name + localizationFileProviderSettings.FileExtension);
        }
    }
}
