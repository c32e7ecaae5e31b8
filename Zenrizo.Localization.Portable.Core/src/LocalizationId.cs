using System;
using System.Globalization;

namespace Zenrizo.Localization.Portable.Core
{
    /// <summary>
    /// Identifies a translated text: key[:tenant][@scope/subscope/..][.culture]. The key, the
    /// tenant and the scope hold no '.', the key and the tenant no '@', the key no ':'.
    /// </summary>
    public class LocalizationId
    {
        private LocalizationId(string key, string tenant, string scope, CultureInfo culture)
        {
            Key = key;
            Tenant = tenant;
            Scope = scope;
            Culture = culture;
        }

        public string Key { get; }

        public string Tenant { get; }

        public string Scope { get; }

        public CultureInfo Culture { get; }

        /// <summary>
        /// Parses an id with all its parts, for example "Login_Title:shared@reader.en-GB".
        /// </summary>
        /// <exception cref="ParseException">The key is empty or a part is malformed.</exception>
        public static LocalizationId Parse(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                throw new ParseException($"'{input}' is not a localization id");
            }

            var rest = Cut(input, '.', out var cultureName);
            rest = Cut(rest, '@', out var scope);
            var key = Cut(rest, ':', out var tenant);

            if (key.Length == 0 || key.IndexOfAny(new[] { ' ', ':', '@' }) >= 0 || tenant == string.Empty || scope == string.Empty)
            {
                throw new ParseException($"'{input}' is not a localization id");
            }

            CultureInfo culture = null;
            if (cultureName != null)
            {
                try
                {
                    culture = CultureInfo.GetCultureInfo(cultureName);
                }
                catch (CultureNotFoundException)
                {
                    throw new ParseException($"'{input}' names an unknown culture");
                }
            }

            return new LocalizationId(key, tenant, scope, culture);
        }

        /// <summary>
        /// Parses the part of an id that does not depend on the caller's context: key[@scope].
        /// </summary>
        /// <exception cref="ParseException">The input is no id, or names a tenant or a culture.</exception>
        public static LocalizationId ParseStaticPart(string input)
        {
            var id = Parse(input);
            if (id.Tenant != null || id.Culture != null)
            {
                throw new ParseException($"'{input}' has more than the key and the scope");
            }

            return id;
        }

        public override string ToString()
        {
            return Format(Key, Tenant, Scope, Culture);
        }

        internal static string Format(string key, string tenant, string scope, CultureInfo culture)
        {
            return key + (tenant == null ? null : ":" + tenant) + (scope == null ? null : "@" + scope) + (culture == null ? null : "." + culture.Name);
        }

        private static string Cut(string input, char separator, out string tail)
        {
            var index = input.IndexOf(separator);
            tail = index < 0 ? null : input.Substring(index + 1);
            return index < 0 ? input : input.Substring(0, index);
        }
    }
}
