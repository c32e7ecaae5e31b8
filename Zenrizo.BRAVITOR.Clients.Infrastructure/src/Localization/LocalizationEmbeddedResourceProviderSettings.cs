namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using System.Reflection;

    /// <summary>
    /// Localization embedded resource provider settings
    /// </summary>
    public class LocalizationEmbeddedResourceProviderSettings
    {
        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>
        /// The file extension
        /// </value>
        public string FileExtension { get; set; }

        /// <summary>
        /// Gets or sets the namespace.
        /// </summary>
        /// <value>
        /// The namespace
        /// </value>
        public string Namespace { get; set; }

        /// <summary>
        /// Gets or sets the assembly.
        /// </summary>
        /// <value>
        /// The source assembly
        /// </value>
        public Assembly Assembly { get; set; }
    }
}
