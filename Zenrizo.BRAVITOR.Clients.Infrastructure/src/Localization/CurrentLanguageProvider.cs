namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using Zenrizo.BRAVITOR.Clients.Core.Localization;
    using System.Globalization;

    /// <inheritdoc />
    /// <summary>
    /// Current language provider
    /// </summary>
    public class CurrentLanguageProvider : ICurrentLanguageProvider
    {
        /// <summary>
        /// The language manager instance
        /// </summary>
        private readonly ILanguageManager languageManager;

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the CurrentLanguageProvider
        /// </summary>
        /// <param name="languageManager">The language manager</param>
        public CurrentLanguageProvider(ILanguageManager languageManager)
        {
            // No null check is made here. A null manager only fails on the first GetCurrentCulture
            // call.
            this.languageManager = languageManager;
        }

        /// <inheritdoc />
        /// <summary>
        /// Gets the current culture info.
        /// </summary>
        /// <returns>Culture info object</returns>
        public CultureInfo GetCurrentCulture()
        {
            // The value is read from the manager on each call, so this always reflects the latest
            // ChangeCulture.
            return this.languageManager.CurrentCulture;
        }
    }
}
