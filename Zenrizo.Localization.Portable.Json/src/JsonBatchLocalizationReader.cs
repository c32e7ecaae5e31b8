using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zenrizo.Localization.Portable.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Zenrizo.Localization.Portable.Json
{
    /// <summary>
    /// Json batch localization reader.
    /// </summary>
    public class JsonBatchLocalizationReader : IBatchLocalizationReader
    {
        readonly ILocalizationSourceProvider localizationSourceProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsonBatchLocalizationReader" /> class.
        /// </summary>
        /// <param name="localizationSourceProvider">The localization source provider.</param>
        public JsonBatchLocalizationReader(ILocalizationSourceProvider localizationSourceProvider)
        {
            this.localizationSourceProvider = localizationSourceProvider;
        }

        /// <summary>
        /// Loads the data for the given culture.
        /// </summary>
        /// <param name="culture">Culture.</param>
        /// <returns>Localization data.</returns>
        /// <exception cref="InvalidOperationException">Found different culture row in the localization data</exception>
        public IDictionary<LocalizationLookup, string> GetAllLocalizationForCulture(CultureInfo culture)
        {
            var localizationData = this.localizationSourceProvider.GetDataForCulture(culture);

            // Only a null source yields an empty table; an empty string still goes to the
            // deserializer.
            if (localizationData != null)
            {
                // The file is a flat object of key to text, not a list of LocalizationUnit
                // records.
                var rawData = this.Deserialize<IDictionary<String, String>>(localizationData);

                // Each JSON key is parsed back into a lookup; a key that fails to parse aborts the
                // whole load.
                var data = rawData.ToDictionary(x => LocalizationLookup.Parse(x.Key), y => y.Value);

                // Runs after parsing so that rows tagged with another culture are rejected instead
                // of being mixed into this culture's table.
                CheckDataIntegrity(culture, data);

                return data;
            }

            return new Dictionary<LocalizationLookup, String>();
        }

        /// <summary>
        /// Gets the available cultures.
        /// </summary>
        /// <returns>The available cultures.</returns>
        public IList<CultureInfo> GetAllSupportedCultures()
        {
            return this.localizationSourceProvider.GetAllSupportedCultures();
        }

        [JsonObject]
        private class LocalizationUnit
        {
            /// <summary>
            /// Gets or sets the id.
            /// </summary>
            /// <value>The id.</value>
            [JsonProperty("i")]
            public LocalizationId Id { get; set; }

            /// <summary>
            /// Gets or sets the text.
            /// </summary>
            /// <value>The text.</value>
            [JsonProperty("t")]
            public String Text { get; set; }
        }

        /// <summary>
        /// Exports the data for the given culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">data</exception>
        /// <exception cref="System.InvalidOperationException">Data contains rows from different culture.</exception>
        public void ExportAllLocalizationForCulture(CultureInfo culture, IDictionary<LocalizationLookup, string> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // Checked before serializing so that nothing is written when any row belongs to
            // another culture.
            this.CheckDataIntegrity(culture, data);

            var serializedData = this.Serialize(data);

            this.localizationSourceProvider.SaveDataForCulture(culture, serializedData);
        }

        private void CheckDataIntegrity(CultureInfo culture, IDictionary<LocalizationLookup, String> data)
        {
            // Compares each row's culture with the requested one through CultureInfo.Equals; an
            // empty table passes.
            if (data.Any(x => !culture.Equals(x.Key.Culture)))
            {
                throw new InvalidOperationException(String.Format("Data contains rows from different culture. Should contain only '{0}'.", culture.Name));
            }
        }

        private string Serialize(object objectToSerialize)
        {
            try
            {
                return JsonConvert.SerializeObject(objectToSerialize, DefaultJsonSerializerSettings);
            }
            catch (Exception e)
            {
                // The message embeds the object's ToString, which is often just the type name.
                throw new SerializationException(String.Format("Serializing '{0}' failed", objectToSerialize), e);
            }
        }

        private T Deserialize<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json, DefaultJsonSerializerSettings);
            }
            catch (Exception e)
            {
                // The message embeds the whole JSON text, so it can be large.
                throw new SerializationException(String.Format("Deserializing '{0}' failed", json), e);
            }
        }

        private JsonSerializerSettings DefaultJsonSerializerSettings
        {
            get
            {
                // A fresh settings object is built on every access, so converters are never shared
                // between calls.
                var result = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None,
                    ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
                };

                // Needed so LocalizationId values are written and read as plain strings.
                result.Converters.Add(new JsonLocalizationIdConverter());

                return result;
            }

        }
    }
}
