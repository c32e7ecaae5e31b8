/*
 * A write-only Json.NET converter that turns a DateTime into an object with three string
 * properties: Date, Time and JavaScriptFormat.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Zenrizo.BRAVITOR.Common.Infrastructure
{
    public class CustomJavaScriptDateTimeConverter : JavaScriptDateTimeConverter
    {
        public const string JavascriptDatetimeFormat = "yyyy-MM-dd HH:mm:ss";

        public override bool CanRead
        {
            // Because CanRead is false, Json.NET falls back to its normal handling on reads and
            // never calls ReadJson.
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (!(value is DateTime))
            {
                // Any value that is not a DateTime is rejected, including DateTimeOffset.
                throw new JsonSerializationException();
            }

            var dateTime = (DateTime)value;
            writer.WriteStartObject();
            writer.WritePropertyName("Date");
            // "d" and "t" are the short date and short time patterns of the current culture, so
            // these two values depend on the machine's locale. JavaScriptFormat uses the fixed
            // pattern defined above.
            writer.WriteValue(dateTime.ToString("d"));
            writer.WritePropertyName("Time");
            writer.WriteValue(dateTime.ToString("t"));
            writer.WritePropertyName("JavaScriptFormat");
            writer.WriteValue(dateTime.ToString(JavascriptDatetimeFormat));
            writer.WriteEndObject();
        }
    }
}
