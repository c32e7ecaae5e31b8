/*
 * Wraps a HashSet so that adds, removes and snapshots from several threads run one at a time under
 * a single private lock; ToArray returns a new array built under that lock, so callers can
 * enumerate it freely.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenrizo.BRAVITOR.Common.Core.Concurrent
{
	public class ConcurrentHashSet<T>
	{
		private readonly HashSet<T> internalHashSet;
		private readonly object internalLock = new object();

		public ConcurrentHashSet()
		{
			this.internalHashSet = new HashSet<T>();
		}

		public bool Add(T item)
		{
			lock (this.internalLock)
			{
				return this.internalHashSet.Add(item);
			}
		}

		public bool Remove(T item)
		{
			lock (this.internalLock)
			{
				return this.internalHashSet.Remove(item);
			}
		}

		public T[] ToArray()
		{
			lock (this.internalLock)
			{
				return this.internalHashSet.ToArray();
			}
		}
	}
}
