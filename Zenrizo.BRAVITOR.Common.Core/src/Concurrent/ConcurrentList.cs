using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Concurrent
{
    /// <summary>
    /// A list in which every operation holds one private lock, so callers only ever see whole
    /// snapshots.
    /// </summary>
    public class ConcurrentList<T>
    {
        private readonly List<T> internalList;
        private readonly object internalLock = new object();

        public ConcurrentList()
        {
            this.internalList = new List<T>();
        }

        /// <summary>
        /// Locks internal object and adds the item to the internal underlying collection.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(T item)
        {
            lock (this.internalLock)
            {
                this.internalList.Add(item);
            }
        }

        /// <summary>
        /// Locks internal object and clears the internal underlying collection.
        /// </summary>
        public void Clear()
        {
            lock (this.internalLock)
            {
                this.internalList.Clear();
            }
        }

        /// <summary>
        /// Locks internal object, creates a copy of underlying collection as an array, clears the underlying collection
        /// and returns the array as a copy of the internal collection.
        /// </summary>
        public T[] ClearToArray()
        {
            // Copy and clear happen under one lock, so no item added in between is lost or
            // returned twice.
            lock (this.internalLock)
            {
                T[] result = this.internalList.ToArray();
                this.internalList.Clear();
                return result;
            }
        }

        /// <summary>
        /// Locks internal object and removes the item from the internal underlying collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>True if removed successfully. False otherwise.</returns>
        public bool Remove(T item)
        {
            lock (this.internalLock)
            {
                // Removes only the first equal item when there are duplicates.
                return this.internalList.Remove(item);
            }
        }

        /// <summary>
        /// Locks internal object and returns a copy as an array of the internal underlying collection.
        /// </summary>
        public T[] ToArray()
        {
            lock (this.internalLock)
            {
                return this.internalList.ToArray();
            }
        }
    }
}
