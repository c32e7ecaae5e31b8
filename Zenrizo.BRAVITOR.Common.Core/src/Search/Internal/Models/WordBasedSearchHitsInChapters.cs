/*
 * Groups word-based hits by chapter number, starting from an empty dictionary.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
	internal class WordBasedSearchHitsInChapters
	{
		public WordBasedSearchHitsInChapters()
		{
			this.HitsInChapter = new Dictionary<int, IList<WordBasedSearchHit>>();
		}

		public Dictionary<int, IList<WordBasedSearchHit>> HitsInChapter { get; set; }

		/// <summary>
		/// Appends to the chapter's list and creates that list on first use, so hits keep their
		/// insertion order within each chapter.
		/// </summary>
		public void AddResultHitToChapter(int chapter, WordBasedSearchHit hit)
		{
			IList<WordBasedSearchHit> storedHits;

			if (this.HitsInChapter.TryGetValue(chapter, out storedHits))
			{
				storedHits.Add(hit);
			}
			else
			{
				storedHits = new List<WordBasedSearchHit>();
				storedHits.Add(hit);
				this.HitsInChapter[chapter] = storedHits;
			}
		}
	}
}
