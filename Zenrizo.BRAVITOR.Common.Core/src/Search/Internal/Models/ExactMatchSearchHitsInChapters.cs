/*
 * Groups exact-match hits by chapter number; the dictionary starts empty and only gains chapters
 * that a search fills in.
 */
using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
	class ExactMatchSearchHitsInChapters
	{
		public ExactMatchSearchHitsInChapters()
		{
			this.HitsInChapter = new Dictionary<int, IList<ExactMatchSearchHit>>();
		}

		public Dictionary<int, IList<ExactMatchSearchHit>> HitsInChapter { get; set; }
	}
}
