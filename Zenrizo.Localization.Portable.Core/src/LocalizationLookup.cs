using System;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// A localization id together with the tenant and the culture it is looked up for. Two lookups
    /// are equal when their string forms are equal, ignoring case.
    /// </summary>
    public class LocalizationLookup
    {
        private readonly string key;
        private readonly string scope;

        public LocalizationLookup(LocalizationId localizationId)
        {
            key = localizationId.Key;
            scope = localizationId.Scope;
            Tenant = localizationId.Tenant;
            Culture = localizationId.Culture;
        }

        public string Tenant { get; set; }

        public CultureInfo Culture { get; set; }

        /// <summary>
        /// Parses the string form written by <see cref="ToString"/>.
        /// </summary>
        /// <exception cref="ParseException">The input is no localization id.</exception>
        public static LocalizationLookup Parse(string input)
        {
            return new LocalizationLookup(LocalizationId.Parse(input));
        }

        public LocalizationLookup Copy()
        {
            return (LocalizationLookup)MemberwiseClone();
        }

        /// <summary>
        /// The string form without the culture: key[:tenant][@scope].
        /// </summary>
        public string ToCultureIndependentString()
        {
            return LocalizationId.Format(key, Tenant, scope, null);
        }

        public override string ToString()
        {
            return LocalizationId.Format(key, Tenant, scope, Culture);
        }

        public override bool Equals(object obj)
        {
            return obj is LocalizationLookup other && string.Equals(ToString(), other.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(ToString());
        }
    }
}
