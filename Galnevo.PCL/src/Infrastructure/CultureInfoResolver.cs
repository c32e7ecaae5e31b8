namespace Galnevo.PCL.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Zenrizo.BRAVITOR.Clients.Core.Infrastructure;
    using Zenrizo.BRAVITOR.Clients.Core.Localization;

    /// <summary>
    /// class contains methods that decides what for a language to use
    /// </summary>
    public class CultureInfoResolver
    {
        /// <summary>
        /// logger
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// current culture info
        /// </summary>
        private CultureInfo currentCultureInfo;

        /// <summary>
        /// default language position in the array of available languages
        /// </summary>
        private int defaultLanguagePosition;

        /// <summary>
        /// Language Manager
        /// </summary>
        private ILanguageManager languageManager;

        /// <summary>
        /// List of accepted languages
        /// </summary>
        private List<string> allowedCultureInfoNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="CultureInfoResolver" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="languageManager">The language manager.</param>
        public CultureInfoResolver(ILogger logger, ILanguageManager languageManager)
        {
            this.logger = logger;
            // Both dependencies are stored without checks; a null logger fails only when an
            // unlisted key is set, and a null manager fails on every call to
            // SetCurrentCultureInfo.
            this.LanguageManager = languageManager;

            // Only these names pass SetCurrentCultureInfo; a subclass can replace the list or the
            // default position through the protected members.
            this.AllowedCultureInfoNames = new List<string>();
            this.AllowedCultureInfoNames.Add("en-GB");
            this.AllowedCultureInfoNames.Add("es-ES");
            this.AllowedCultureInfoNames.Add("de-DE");
            this.AllowedCultureInfoNames.Add("fr-FR");
            this.AllowedCultureInfoNames.Add("pt-BR");
            this.AllowedCultureInfoNames.Add("ja-JP");
            this.AllowedCultureInfoNames.Add("zh-CN");
        }

        /// <summary>
        /// Gets or sets the current culture info.
        /// </summary>
        /// <value>
        /// The current culture info.
        /// </value>
        public CultureInfo CurrentCultureInfo
        {
            get
            {
                return this.currentCultureInfo;
            }

            private set
            {
                this.currentCultureInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the allowed culture information names.
        /// </summary>
        /// <value>
        /// The allowed culture information names.
        /// </value>
        protected List<string> AllowedCultureInfoNames
        {
            get { return this.allowedCultureInfoNames; }
            set { this.allowedCultureInfoNames = value; }
        }

        /// <summary>
        /// Gets or sets the default language position in array.
        /// </summary>
        /// <value>
        /// The default language position in the array of language.
        /// </value>
        protected int DefaultLanguagePosition
        {
            get
            {
                return this.defaultLanguagePosition;
            }

            set
            {
                this.defaultLanguagePosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the language manager.
        /// </summary>
        /// <value>
        /// The language manager.
        /// </value>
        protected ILanguageManager LanguageManager
        {
            get { return this.languageManager; }
            set { this.languageManager = value; }
        }

        /// <summary>
        /// Sets the current culture information.
        /// </summary>
        /// <param name="key">The key.</param>
        public virtual void SetCurrentCultureInfo(string key)
        {
            // The match is exact and case-sensitive, so "en-gb" or "en" falls back to the default
            // instead of being accepted.
            if (this.AllowedCultureInfoNames.Contains(key))
            {
                this.CurrentCultureInfo = new CultureInfo(key);
            }
            else
            {
                // The fallback reads the list at DefaultLanguagePosition, which starts at 0
                // ("en-GB"); a position outside the list throws here before any culture is set.
                this.logger.WarnFormat("SetCultureInfo can't resolve \"{0}\". Because \"{1}\" is not in the list of AllowedCultureInfoNames. Now the default is used: \"{2}\"", key, key, this.AllowedCultureInfoNames[this.defaultLanguagePosition]);
                this.CurrentCultureInfo = new CultureInfo(this.AllowedCultureInfoNames[this.defaultLanguagePosition]);
            }

            // The manager is told after either branch, so a rejected key still switches the app to
            // the default culture.
            this.LanguageManager.ChangeCulture(this.currentCultureInfo, this);
        }
    }
}
