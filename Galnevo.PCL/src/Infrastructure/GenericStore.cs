/*
 * Process-wide singleton dictionary holding values of any type under string keys. Put overwrites
 * an existing key.
 */
using System.Collections.Generic;

namespace Galnevo.PCL.Infrastructure
{
    public class GenericStore
    {
        private static readonly GenericStore singleton = new GenericStore();

        private readonly Dictionary<string, object> store = new Dictionary<string, object>();

        private GenericStore() { }

        public static GenericStore Singleton { get { return singleton; } }

        /// <summary>
        /// Throws KeyNotFoundException for a missing key and InvalidCastException when the stored
        /// value is not a T.
        /// </summary>
        public T Get<T>(string id) where T : class
        {
            return (T)store[id];
        }

        /// <summary>
        /// A missing key logs a warning and returns defaultValue. A stored value of another type
        /// still throws InvalidCastException.
        /// </summary>
        public T GetValueType<T>(string id, T defaultValue)
        {
            var returnObject = defaultValue;
            try
            {
                returnObject = (T)store[id];
            } catch (KeyNotFoundException)
            {
                ServiceLocator.GetLogger().Warn("Key "+id+" was not found in GenericStore. Using default value "+defaultValue);
            }
            return returnObject;
        }

        public void Put<T>(string id, T value) where T : class
        {
            store[id] = value;
        }

        public void PutValueType<T>(string id, T value)
        {
            store[id] = value;
        }
    }
}
