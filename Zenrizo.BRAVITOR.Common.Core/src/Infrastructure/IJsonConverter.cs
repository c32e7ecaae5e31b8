/*
 * Contract for turning objects into JSON strings and back, in synchronous and async forms. A
 * separate serialize pair applies a custom JavaScript date-time converter.
 */
using System.Threading.Tasks;

namespace Zenrizo.BRAVITOR.Common.Core.Infrastructure
{
    public interface IJsonConverter
    {
        string Serialize(object objectToSerialize);

        Task<string> SerializeAsync(object objectToSerialize);

        string SerializeWithCustomJavaScriptDateTimeConverter(object objectToSerialize);

        Task<string> SerializeWithCustomJavaScriptDateTimeConverterAsync(object objectToSerialize);

        Task<T> DeserializeAsync<T>(string json);

        T Deserialize<T>(string json);
    }
}
