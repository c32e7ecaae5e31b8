/*
 * Converts BravitorId values to and from JSON strings using ToString and the BravitorId parsing
 * methods. There are two converters, because CanConvert tests for one exact type each.
 */
using System;
using Zenrizo.BRAVITOR.Common.Core.BookContent;
using Newtonsoft.Json;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    /// <summary>
    /// Handles only BravitorId itself; BravitorId? needs the converter below.
    /// </summary>
    public class JsonBravitorIdConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var v = (BravitorId)value;
            writer.WriteValue(v.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token's value is turned into text before parsing, so a number token is parsed
            // from its text form too.
            return BravitorId.Parse(reader.Value.ToString());
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(BravitorId);
        }
    }

    public class JsonNullableBravitorIdConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Json.NET writes JSON null itself, so this only sees a boxed BravitorId.
            var v = (BravitorId)value;
            writer.WriteValue(v.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null gives a null reader.Value, which is passed to ParseNullable as null.
            var stringValue = reader.Value == null ? null : reader.Value.ToString();
            return BravitorId.ParseNullable(stringValue);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(BravitorId?);
        }
    }
}
