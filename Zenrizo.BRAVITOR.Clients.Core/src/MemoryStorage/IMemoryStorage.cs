using System;
using System.Collections.Concurrent;

namespace Zenrizo.BRAVITOR.Clients.Core.MemoryStorage
{
    /// <summary>
    /// Key-based in-memory cache of reference-typed objects; wrap value types before storing them,
    /// as the remark on Get explains.
    /// </summary>
    public interface IMemoryStorage
    {
        /// <summary>
        /// Use AddOrUpdate when the key may already be present.
        /// </summary>
        void Add(string key, object objectToCache);

        void AddOrUpdate(string key, object objectToCache);

        void Clear();

        void Delete(string key);

        /// <summary>Gets a cached object by its key </summary>
        /// <typeparam name="T">Type of the cached object.</typeparam>
        /// <param name="key">Name of the cached object.</param>
        /// <remarks>
        /// IMPORTANT: Never store value types (e.g. get objects, constants) directly in memory storage - convert them to
        /// reference types instead (e.g. StatusWrapper) and perform the cached object cast on this level
        /// If you write code like DateTime lastTime = _memoryStorage.Get&lt;DateTime&gt;(key); you risk unboxing exceptions, because 
        /// the cached objects internally are stored in reference type collections.
        /// </remarks>
        T Get<T>(string key);
    }
}
