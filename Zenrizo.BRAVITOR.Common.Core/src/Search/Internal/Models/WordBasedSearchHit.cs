using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
	/// <summary>
	///   Represents a valid search result (match)
	/// </summary>
	internal class WordBasedSearchHit
	{
		/// <summary>
		///   The mapping between the search results chapter text and the actual paths for each char in the text
		/// </summary>
		public IList<int> ChapterIndexMap { get; set; }

		/// <summary>
		///   The number of the chapter where the hit was found
		/// </summary>
		public int ChapterNumber { get; set; }

		/// <summary>
		///   The actual search results chapter text (preview string)
		/// </summary>
		public string ChapterText { get; set; }

		/// <summary>
		///   The chapter text length.
		/// </summary>
		public int ChapterTextLength { get; set; }

		/// <summary>
		///   The location in the <see cref="ChapterText"/> where the hit was found.
		/// </summary>
		public int HitLocation { get; set; }

		/// <summary>
		///   The number of terms in the original query.
		/// </summary>
		public int QueryTermsCount { get; set; }
	}
}
