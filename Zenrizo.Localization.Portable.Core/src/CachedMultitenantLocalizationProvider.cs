/*
 * Turns localization ids into text for the current tenant and a culture. It loads each culture's
 * translations in one batch from the reader and keeps them in the memory storage. The public
 * GetText overloads parse the static part of the id and build a lookup from the configured tenant
 * and the culture. They then search the tenant's entry, then the "shared" tenant, then, when
 * enabled, the fallback culture. Missing texts and unparsable ids are logged through ErrorLogger
 * and yield an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Loads the translations from an external source (RDBMS) and caches the result.
    /// </summary>
    public class CachedMultitenantLocalizationProvider : ILocalizationProvider
    {
        /// <summary>
        /// The reader is called only through LoadLocalization, which the storage invokes when a
        /// culture is not yet cached.
        /// </summary>
        private readonly IBatchLocalizationReader batchLocalizationReader;
        private readonly LocalizationConfiguration localizationConfiguration;
        private readonly IMemoryLocalizationStorage memoryLocalizationStorage;

        public CachedMultitenantLocalizationProvider(IBatchLocalizationReader batchLocalizationReader, LocalizationConfiguration localizationConfiguration, IMemoryLocalizationStorage memoryLocalizationStorage)
        {
            this.batchLocalizationReader = batchLocalizationReader;
            this.localizationConfiguration = localizationConfiguration;
            this.memoryLocalizationStorage = memoryLocalizationStorage;
        }
        
        public string GetText(string localizationIdInput)
        {
            // The culture comes from CultureResolver, which by default returns CurrentUICulture.
            return GetText(localizationIdInput, localizationConfiguration.CultureResolver());
        }

        public string GetText(string localizationIdInput, string cultureName)
        {
            // Unlike a parse failure below, an exception from the CultureInfo constructor reaches
            // the caller.
            return GetText(localizationIdInput, new CultureInfo(cultureName));
        }

        /// <summary>
        /// Translate with context:
        /// key[:tenant][@scope/subscope/..][.culture /subcuture/...]
        /// </summary>
        private string GetText(string localizationIdInput, CultureInfo culture)
        {
            LocalizationId localizationId;
            try
            {
                // Only the static part is taken from the input; tenant and culture are set from
                // the resolvers and arguments below. Other exception types propagate.
                localizationId = LocalizationId.ParseStaticPart(localizationIdInput);
            }
            catch (ParseException ex)
            {
                localizationConfiguration.ErrorLogger(ex.ToString());
                return string.Empty;
            }

            var localizationLookup = new LocalizationLookup(localizationId);
            // The tenant resolver is called again on every lookup.
            localizationLookup.Tenant = localizationConfiguration.TenantResolver();
            localizationLookup.Culture = culture;            

            return GetText(localizationLookup);
        }

        private string GetText(LocalizationLookup localizationLookup)
        {
            // Example: tenant "acme", culture nl-NL, fallback en-US tries acme/nl-NL, then
            // shared/nl-NL, then recurses for acme/en-US and shared/en-US. The recursion stops
            // because en-US equals the fallback.
            string localization = GetLocalization(localizationLookup);
            if (localization == null)
            {
                // A copy is used so the original lookup keeps the requested tenant for logging and
                // for the fallback step. If the tenant already is "shared", the same key is looked
                // up twice.
                var lookupForShared = localizationLookup.Copy();
                lookupForShared.Tenant = "shared";
                localization = GetLocalization(lookupForShared);
            }

            if (localization == null)
            {
                // This is logged once for each culture tried, before any fallback.
                localizationConfiguration.ErrorLogger($"No translation found for id '{localizationLookup}''");

                if (UseFallBackCulture(localizationLookup.Culture))
                {
                    var localizationLookupForFallbackCulture = localizationLookup.Copy();
                    localizationLookupForFallbackCulture.Culture = localizationConfiguration.FallBackCulture;
                    localization = GetText(localizationLookupForFallbackCulture);
                }
            }

            return localization ?? string.Empty;
        }

        private bool UseFallBackCulture(CultureInfo culture)
        {
            // False when the lookup already uses the fallback culture, which ends the recursion in
            // GetText.
            return localizationConfiguration.UseFallBackCulture &&
                   localizationConfiguration.FallBackCulture != null &&
                   !localizationConfiguration.FallBackCulture.Equals(culture);
        }


        private string GetLocalization(LocalizationLookup localizationLookup)
        {
            IDictionary<string, string> localizations = GetAllLocalizationForCulture(localizationLookup.Culture);
            // LoadLocalization never returns null, so this only triggers if the storage itself
            // returns null.
            if (localizations == null)
            {
                localizationConfiguration.ErrorLogger($"Unable to find localized texts for culture '{localizationLookup.Culture}'");
                return null;
            }
            string localization;
            // On a miss TryGetValue leaves null, which tells the caller to go on with the fallback
            // chain. The culture only picks the dictionary; the key is culture independent.
            localizations.TryGetValue(localizationLookup.ToCultureIndependentString(), out localization);
            return localization;
        }

        private IDictionary<string, string> GetAllLocalizationForCulture(CultureInfo culture)
        {
            return memoryLocalizationStorage.GetOrAdd(culture, LoadLocalization);
        }

        private IDictionary<string, string> LoadLocalization(CultureInfo culture)
        {
            var localizations = batchLocalizationReader.GetAllLocalizationForCulture(culture);
            // An empty dictionary is returned and cached for the culture, so the reader is not
            // asked again until the storage is cleared.
            if (localizations == null || !localizations.Any())
            {
                localizationConfiguration.ErrorLogger($"Unable tot find any localized texts for culture '{culture}'");
                return new Dictionary<string, string>();
            }
            // Keys compare case-insensitively. Of two lookups whose strings differ only in case, the
            // first one is kept.
            return localizations.GroupBy(pair => pair.Key.ToCultureIndependentString(), StringComparer.OrdinalIgnoreCase).ToDictionary(group => group.Key, group => group.First().Value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
