using System;
using System.IO;
using Zenrizo.Localization.Portable.Json;

namespace Zenrizo.Localization.Portable.Json
{
    /// <summary>
    /// Localization file manager settings.
    /// </summary>
    public class LocalizationFileProviderSettings
    {
        readonly String directory;
        /// <summary>
        /// Receives the full path built from Directory, the culture name and FileExtension, e.g.
        /// "de-DE" gives Directory combined with "de-DE.resj".
        /// </summary>
        readonly Func<String, Stream> readFileStreamFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationFileProviderSettings"/> class.
        /// </summary>
        /// <param name="readFileStreamFactory">Read file stream factory.</param>
        /// <param name="directory">The directory containing the localization data.</param>
        public LocalizationFileProviderSettings(Func<String, Stream> readFileStreamFactory, String directory)
        {
            this.readFileStreamFactory = readFileStreamFactory;
            this.directory = directory;
            // Default extension for localization files; it is compared exactly, dot included,
            // against Path.GetExtension when cultures are listed, so a value without the leading
            // dot matches no file.
            this.FileExtension = ".resj";
        }

        /// <summary>
        /// Gets the directory.
        /// </summary>
        /// <value>The directory.</value>
        public String Directory { get { return this.directory; } }

        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>The file extension.</value>
        public String FileExtension { get; set; }

        /// <summary>
        /// Gets or sets the get file names in directory callback.
        /// </summary>
        /// <value>The get file names in directory callback.</value>
        public Func<String, String[]> GetFilesInDirectoryCallback { get; set; }

        /// <summary>
        /// Gets the read file stream factory. callback: pass the full file name (given directory and culture name should provide all required parameters).
        /// </summary>
        public Func<String, Stream> ReadFileStreamFactory { get { return this.readFileStreamFactory; } }
        /// <summary>
        /// Only needed for saving; when left null, SaveDataForCulture fails because StreamWriter
        /// gets no stream.
        /// </summary>
        public Func<String, Stream> WriteFileStreamFactory { get; set; }
    }
}
