using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
	/// <summary>
	///   Represents a valid search result (match)
	/// </summary>
	internal class ExactMatchSearchHit
	{
		/// <summary>
		///   The mapping between the search results chapter text and the actual paths for each char in the text.
		/// </summary>
		public IList<int> ChapterIndexMap { get; set; }

		/// <summary>
		///   The number of the chapter where the hit was found.
		/// </summary>
		public int ChapterNumber { get; set; }

		/// <summary>
		///   The actual search results chapter text (preview string).
		/// </summary>
		public string ChapterText { get; set; }

		/// <summary>
		///   The chapter text length.
		/// </summary>
		public int ChapterTextLength { get; set; }

		/// <summary>
		///   The cleaned query string.
		/// </summary>
		public string CleanedQuery { get; set; }

		/// <summary>
		///   The cleaned query length.
		/// </summary>
		public int CleanedQueryLength { get; set; }

		/// <summary>
		///   The starting position of the cleaned query in the chapter text.
		/// </summary>
		public int IndexOfQueryInChapterText { get; set; }
	}
}
