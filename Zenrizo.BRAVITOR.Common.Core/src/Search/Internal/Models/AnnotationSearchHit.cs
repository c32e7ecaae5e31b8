using System.Collections.Generic;
using Zenrizo.BRAVITOR.Common.Core.Search.Models;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal.Models
{
	/// <summary>
	/// Carries one exact match found inside an annotation's chapter text, with the cleaned query's
	/// length and start offset there.
	/// </summary>
	internal class AnnotationSearchHit
	{
		public AnnotationData Annotation { get; set; }

		/// <summary>
		/// Maps each character position of ChapterText back to a location in the book.
		/// </summary>
		public IList<int> ChapterIndexMap { get; set; }

		public string ChapterText { get; set; }

		public int ChapterTextLength { get; set; }

		public string CleanedAnnotationText { get; set; }

		public int CleanedQueryLenght { get; set; }

		/// <summary>
		///   The starting position of the cleaned query in the chapter text.
		/// </summary>
		public int IndexOfQueryInText { get; set; }
	}
}
