using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	internal static class StringLogic
	{
		/// <summary>
		///   The getAllIndexesUsingRegex method.
		/// </summary>
		/// <param name="source">
		///   The source.
		/// </param>
		/// <param name="searchValue">
		///   The search value.
		/// </param>
		/// <param name="maxResults">
		///   The max results.
		/// </param>
		/// <returns>
		///   The IEnumerable.
		/// </returns>
		public static IEnumerable<int> GetAllIndexesUsingRegex(this string source, string searchValue, int? maxResults)
		{
			var escapedSearchString = Regex.Escape(searchValue);

			if (maxResults != null)
			{
				var resultsCount = 0;

				foreach (var match in Regex.Matches(source, escapedSearchString, RegexOptions.IgnoreCase))
				{
					// The limit is checked before yielding, so at most maxResults indexes come
					// out, and none for zero.
					if (maxResults.Value <= resultsCount)
					{
						break;
					}
					resultsCount++;
					yield return ((Match)match).Index;
				}
			}
			else
			{
				foreach (var match in Regex.Matches(source, escapedSearchString, RegexOptions.IgnoreCase))
				{
					yield return ((Match)match).Index;
				}
			}
		}

		/// <summary>
		///   The repeatedLastIndexOf method.
		/// </summary>
		/// <param name="source">
		///   The source.
		/// </param>
		/// <param name="charToSearch">
		///   The char to search.
		/// </param>
		/// <param name="startIndex">
		///   The start index.
		/// </param>
		/// <param name="repeatCount">
		///   The repeat count.
		/// </param>
		/// <returns>
		///   The repeatedLastIndexOf.
		/// </returns>
		public static int RepeatedLastIndexOf(this string source, char charToSearch, int startIndex, int repeatCount)
		{
			var counter = 0;

			for (var i = startIndex - 1; i >= 0; i--)
			{
				if (source[i] == charToSearch)
				{
					counter++;
					if (counter == repeatCount)
					{
						return i;
					}
				}
			}

			return 0;
		}
	}
}
