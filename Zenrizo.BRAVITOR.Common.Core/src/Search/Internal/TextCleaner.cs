using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	/// <summary>
	/// Cleans book text, note text and queries the same way, so that the preview text and the
	/// indexed words can be compared with what the user typed.
	/// </summary>
	internal class TextCleaner
	{
		private static readonly Regex WhitespaceRuns = new Regex(@"\s+");

		/// <summary>
		/// Gives the readable form of a text: runs of white space (line breaks, no-break spaces)
		/// become one space. Stored text (book words from the chapter markup, note texts) also has
		/// its HTML entities decoded and keeps its outer spaces, so that words joined one after
		/// another stay apart; a query is trimmed instead.
		/// </summary>
		public string CleanTextForPreview(string text, bool isStoredText)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			var cleaned = WhitespaceRuns.Replace(isStoredText ? WebUtility.HtmlDecode(text) : text, " ");

			return isStoredText ? cleaned : cleaned.Trim();
		}

		/// <summary>
		/// Gives the form under which a word is indexed and looked up: lower case, letters and digits
		/// only. With stemming, letter variants (ligatures, full-width forms) are first reduced to
		/// their base letters. The result is empty when the text holds no indexable character.
		/// </summary>
		public string CleanTextForIndexing(string text, bool enableStemming)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			var source = enableStemming ? text.Normalize(NormalizationForm.FormKC) : text;

			return new string(source.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
		}

		/// <summary>
		/// Tells whether the text holds a character that indexing drops, so that a word-based search
		/// could not find it.
		/// </summary>
		public bool ContainsNonIndexableCharacters(string text)
		{
			return text.Any(c => !char.IsLetterOrDigit(c));
		}
	}
}
