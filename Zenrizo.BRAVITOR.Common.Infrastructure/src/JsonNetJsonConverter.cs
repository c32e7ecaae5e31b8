/*
 * Implements IJsonConverter on Json.NET with one shared base configuration. That configuration
 * allows non-public default constructors and registers both BravitorId converters. Every method
 * wraps any failure in a SerializationException whose message includes the input JSON, or the
 * object's ToString for serialization. Each async variant runs the same call on the thread pool
 * through Task.Run, and its failures surface at the await, inside the same catch.
 */
using System;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Zenrizo.BRAVITOR.Common.Core.Infrastructure;
using Newtonsoft.Json;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class JsonNetJsonConverter : IJsonConverter
    {
        /// <summary>
        /// A new settings object is built on every access. That lets callers add converters to
        /// their copy without changing the settings other calls use.
        /// </summary>
        private JsonSerializerSettings DefaultSettings
        {
            get
            {
                var settings = new JsonSerializerSettings
                {
                    ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
                };
                settings.Converters.Add(new JsonBravitorIdConverter());
                settings.Converters.Add(new JsonNullableBravitorIdConverter());
                return settings;
            }
        }

        public T Deserialize<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json, DefaultSettings);
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Deserializing '{0}' failed", json), ex);
            }
        }

        public async Task<T> DeserializeAsync<T>(string json)
        {
            try
            {
                // Task.Run moves the CPU-bound parsing off the calling thread; the work itself is
                // the same as in Deserialize.
                return await Task.Run(() => JsonConvert.DeserializeObject<T>(json, DefaultSettings));
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Deserializing '{0}' failed", json), ex);
            }
        }

        public string Serialize(object objectToSerialize)
        {
            try
            {
                return JsonConvert.SerializeObject(objectToSerialize, DefaultSettings);
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Serializing '{0}' failed", objectToSerialize), ex);
            }
        }

        public async Task<string> SerializeAsync(object objectToSerialize)
        {
            try
            {
                // Formatting.None gives compact output, with no indentation.
                return await Task.Run(() => JsonConvert.SerializeObject(objectToSerialize, Formatting.None, DefaultSettings));
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Serializing '{0}' failed", objectToSerialize), ex);
            }
        }

        public string SerializeWithCustomJavaScriptDateTimeConverter(object objectToSerialize)
        {
            try
            {
                var settings = DefaultSettings;
                // This changes only this call's fresh settings object, so DateTime values are
                // written as Date/Time/JavaScriptFormat objects here and nowhere else.
                settings.Converters.Add(new CustomJavaScriptDateTimeConverter());
                return JsonConvert.SerializeObject(objectToSerialize, settings);
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Serializing '{0}' failed", objectToSerialize), ex);
            }
        }

        public async Task<string> SerializeWithCustomJavaScriptDateTimeConverterAsync(object objectToSerialize)
        {
            try
            {
                var settings = DefaultSettings;
                // The settings are built and extended before Task.Run, so the thread-pool work
                // only serializes.
                settings.Converters.Add(new CustomJavaScriptDateTimeConverter());
                return await Task.Run(() => JsonConvert.SerializeObject(objectToSerialize, Formatting.None, settings));
            }
            catch (Exception ex)
            {
                throw new SerializationException(string.Format("Serializing '{0}' failed", objectToSerialize), ex);
            }
        }
    }
}
