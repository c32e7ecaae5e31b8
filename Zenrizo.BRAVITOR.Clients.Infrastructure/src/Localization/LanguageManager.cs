namespace Zenrizo.BRAVITOR.Clients.Infrastructure.Localization
{
    using Zenrizo.BRAVITOR.Clients.Core.Localization;
    using Zenrizo.BRAVITOR.Clients.Core.MemoryStorage;
    using System;
    using System.Globalization;
    using System.Linq;

    /// <inheritdoc />
    /// <summary>
    /// Defines basic demands for the localization manger
    /// </summary>
    public class LanguageManager : ILanguageManager
    {
        /// <summary>
        /// The default language provider
        /// </summary>
        private readonly IDefaultLanguageProvider defaultLanguageProvider;

        /// <summary>
        /// The memory storage instance
        /// </summary>
        private readonly IMemoryStorage memoryStorage;

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the LanguageManager
        /// </summary>
        /// <param name="defaultLanguageProvider">The default language provider implementation instance</param>
        /// <param name="memoryStorage">The memory storage</param>
        public LanguageManager(IDefaultLanguageProvider defaultLanguageProvider, IMemoryStorage memoryStorage)
        {
            this.defaultLanguageProvider = defaultLanguageProvider;
            this.memoryStorage = memoryStorage;

            // The system culture is kept only if its name exactly matches one of the seven
            // supported names, ignoring case. So "en-US" or a neutral "en" falls back to the
            // default "en-GB".
            this.CurrentCulture = this.IsLanguageIsoCodeSupported(CultureInfo.CurrentCulture.Name) ? CultureInfo.CurrentCulture : this.defaultLanguageProvider.GetDefaultCulture();
        }

        /// <summary>
        /// Occurs when language changed
        /// </summary>
        public event Action<object, EventArgs> LanguageChanged;

        /// <inheritdoc />
        /// <summary>
        /// Gets the culture info for the culture that is currently set
        /// </summary>
        /// <returns>Culture info, based on the culture that is currently set</returns>
        public CultureInfo CurrentCulture
        {
            get
            {
                // The culture lives in shared memory storage under this key rather than in a
                // field, so every manager built over the same storage sees the same value.
                return this.memoryStorage.Get<CultureInfo>("currentCulture");
            }

            private set
            {
                this.memoryStorage.AddOrUpdate("currentCulture", value);
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Changes the culture for the application
        /// </summary>
        /// <param name="culture">The culture we wish to use</param>
        /// <param name="sender">The object triggering the LanguageChanged event</param>
        public void ChangeCulture(CultureInfo culture, object sender)
        {
            // A null culture throws NullReferenceException here, before the support check.
            if (this.IsLanguageIsoCodeSupported(culture.Name))
            {
                // Storage is updated first, then the thread defaults, and only then are listeners
                // notified. This way handlers already see the new culture.
                this.CurrentCulture = culture;

                this.SetThreadCulture(culture);

                this.TriggerLanguageChanged(sender);

                return;
            }

            // An unsupported culture changes nothing: neither storage, the thread culture nor
            // listeners.
            throw new Exception(string.Format(@"Not supported culture '{0}'", culture.Name));
        }

        public bool TryGetSupportedCultureByIsoCode(string isoCode, out CultureInfo supportedCulture)
        {
            if (this.IsLanguageIsoCodeSupported(isoCode))
            {
                // Case-insensitive matching means "EN-gb" returns the stored en-GB instance, not a
                // new culture.
                supportedCulture = LocalizationCultures.SupportedCultures.First(c => c.Name.Equals(isoCode, StringComparison.OrdinalIgnoreCase));
                return true;
            }

            supportedCulture = null;
            return false;
        }

        /// <inheritdoc />
        /// <summary>
        /// Checks if language is supported for a certain ISO code
        /// </summary>
        /// <param name="isoCode">ISO code</param>
        /// <returns>TRUE if language is supported for a certain ISO code</returns>
        public bool IsLanguageIsoCodeSupported(string isoCode)
        {
            // The HashSet's own comparer is case-sensitive, so the lookup uses Any with an
            // ignore-case comparison instead.
            return LocalizationCultures.SupportedCultureNames.Any(c => c.Equals(isoCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <inheritdoc />
        /// <summary>
        /// Sets the thread culture for the application
        /// </summary>
        /// <param name="culture">The culture we wish to use</param>
        public virtual void SetThreadCulture(CultureInfo culture)
        {
            // These defaults apply to threads that have not set a culture of their own. The
            // calling thread's current culture is not changed by this.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// Triggers the language changed event
        /// </summary>
        /// <param name="sender">The sender triggering the event</param>
        private void TriggerLanguageChanged(object sender)
        {
            if (this.LanguageChanged != null)
            {
                this.LanguageChanged(sender, EventArgs.Empty);
            }
        }
    }
}
