using System.Collections.Concurrent;

namespace Zenrizo.BRAVITOR.Clients.Core.MemoryStorage
{
    /// <summary>
    /// Thread-safe in-memory store; Add keeps a value already stored under the key, Get of an
    /// unknown key gives default(T).
    /// </summary>
    internal class SimpleMemoryStorage : IMemoryStorage
    {
        private readonly ConcurrentDictionary<string, object> storage = new ConcurrentDictionary<string, object>();

        public void Add(string key, object objectToCache)
        {
            storage.TryAdd(key, objectToCache);
        }

        public void AddOrUpdate(string key, object objectToCache)
        {
            storage[key] = objectToCache;
        }

        public void Clear()
        {
            storage.Clear();
        }

        public void Delete(string key)
        {
            object removed;
            storage.TryRemove(key, out removed);
        }

        public T Get<T>(string key)
        {
            object value;
            return storage.TryGetValue(key, out value) ? (T)value : default(T);
        }
    }
}
