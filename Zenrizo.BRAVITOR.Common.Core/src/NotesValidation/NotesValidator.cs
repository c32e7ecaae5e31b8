/*
 * Checks annotation and bookmark input and returns a ValidationResult. The first failing check
 * sets only Message and leaves IsValid at its default; IsValid is set to true only when every
 * check passes.
 */
using Zenrizo.BRAVITOR.Common.Core.BookContent;

namespace Zenrizo.BRAVITOR.Common.Core.NotesValidation
{
	public class NotesValidator : INotesValidator
	{
		public ValidationResult IsAnnotationValid(BravitorId startId, BravitorId endId, string text, string markedText)
		{
			// A null text fails here, but an empty string passes every later check.
			if (text == null)
			{
				return new ValidationResult { Message = "Annotation Validation Failed: Annotation text is null" };
			}

			if (text.Length > 1000)
			{
				return new ValidationResult { Message = "Annotation Validation Failed: Annotation text is longer then 1000 chars" };
			}

			// markedText may be null; a null value passes both this length check and the HTML
			// check below.
			if (markedText != null && markedText.Length > 400)
			{
				return new ValidationResult { Message = "Annotation Validation Failed: Annotation markedText is longer then 400 chars" };
			}

			if (ContainsMaliciousHtml(text))
			{
				return new ValidationResult { Message = "Annotation Validation Failed: Annotation contains malicious text" };
			}

			if (ContainsMaliciousHtml(markedText))
			{
				return new ValidationResult { Message = "Annotation Validation Failed: Annotation contains malicious marked text" };
			}

			// Only LocationPart of the two ids is compared, and equal values pass, so a range that
			// starts and ends at the same location is accepted.
			if (endId.LocationPart < startId.LocationPart)
			{
				return new ValidationResult { Message = "Annotation Validation Failed: called with a corrupted annotation - the EndId is lower then the StartId, such an annotation would not be shown correctly." };
			}

			return new ValidationResult() { IsValid = true };
		}

		public ValidationResult IsBookmarkValid(string text)
		{
			// Only null is rejected here; a text of exactly 400 chars still passes the next check.
			if (text == null)
			{
				return new ValidationResult { Message = "Bookmark Validation Failed: Bookmark text is null or empty" };
			}

			if (text.Length > 400)
			{
				return new ValidationResult { Message = "Bookmark Validation Failed: Bookmark text is longer then 400 chars" };
			}

			return new ValidationResult() { IsValid = true };
		}

		/// <summary>
		/// Any angle bracket counts, so "a &lt; b" is rejected; null or empty text never does.
		/// </summary>
		private static bool ContainsMaliciousHtml(string text)
		{
			return string.IsNullOrEmpty(text) == false && (text.Contains("<") || text.Contains(">"));
		}
	}
}
