/*
 * Converts LocalizationId values to and from plain JSON strings for Json.NET, writing the value's
 * ToString text and reading it back through LocalizationId.Parse, so the two forms must
 * round-trip.
 */
using System;
using Newtonsoft.Json;
using Zenrizo.Localization.Portable.Core;

namespace Zenrizo.Localization.Portable.Json
{
    public class JsonLocalizationIdConverter : JsonConverter
    {
        #region implemented abstract members of JsonConverter

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return LocalizationId.Parse(reader.Value.ToString());
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches the exact type only; subclasses are not handled.
            return objectType == typeof(LocalizationId);
        }

        #endregion
    }
}
